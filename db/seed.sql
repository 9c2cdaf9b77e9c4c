-- Seed data for the application server stand-in: users, roles, menu functions, systems,
-- navigation layout, a security policy and feedback. IDs are plain text without quotes.

insert into core_app_role (roleid, rolename) values
    ('admin', '系统管理员'),
    ('operator', '操作员');

insert into core_app_user (userid, username, passwd, deptid, roleid) values
    ('admin',  '系统管理员', 'admin',  'D01', 'admin'),
    ('user01', '操作员',     '123456', 'D02', 'operator');

-- Two systems (FrmMainNew multi-system menu).
insert into core_app_server (id, conname, servername, idx) values
    ('SYS01', '', '生产系统', 1),
    ('SYS02', '', '质量系统', 2);

-- Invoke ids of the calls by id (OpeBase.ExecuteQuery(ccp) and the other one-argument forms).
insert into core_app_invoke (id, servicename, methodname) values
    ('SYS_QUERY',    'RalvoRix.Util.CoreDBUtil', 'comSelectbySql'),
    ('SYS_XMLQUERY', 'RalvoRix.Util.CoreDBUtil', 'comSelectXmlbySql'),
    ('SYS_NONQUERY', 'RalvoRix.Util.CoreDBUtil', 'comNonQueryList');

-- Menu functions: LVL '1' tab, '2' group, '3' popup, '4' window, '5' toolbar button of a window.
-- CYCID = client system id of FrmMain's role-menu SQL; SYSID = CORE_APP_SERVER.ID or '' (all systems).
insert into core_app_function
    (id, key, caption, image, assemblyname, lvl, parent_id, showribbon, custominfo, type, sysid, conname, loadinitdata, idx, cycid) values
    ('M10',      'M10',      '生产管理',   'Produce',  '',              '1', '',        'True', '', 'Menu',   'SYS01', '', 'False', 10, 'SYS01'),
    ('M1010',    'M1010',    '生产查询',   'Query',    '',              '2', 'M10',     'True', '', 'Menu',   'SYS01', '', 'False', 11, 'SYS01'),
    ('M101010',  'M101010',  '视图与网页', 'View',     '',              '3', 'M1010',   'True', '', 'Menu',   'SYS01', '', 'False', 12, 'SYS01'),
    ('W1001',    'DemoView', '示例视图',   'DemoView', 'Config',        '4', 'M101010', 'True', '', 'Window', 'SYS01', '', 'False', 13, 'SYS01'),
    ('W1001B01', 'Query',    '查询',       'Query',    '',              '5', 'W1001',   'True', '', 'Button', 'SYS01', '', 'False', 14, 'SYS01'),
    ('W1001B03', 'Close',    '关闭',       'Close',    '',              '5', 'W1001',   'True', '', 'Button', 'SYS01', '', 'False', 16, 'SYS01'),
    ('W1002',    'ORD01',    '订单查询',   'Web',      'WEB',           '4', 'M101010', 'True', 'sid', 'Window', 'SYS01', '', 'False', 17, 'SYS01'),
    ('W1002B01', 'Close',    '关闭',       'Close',    '',              '5', 'W1002',   'True', '', 'Button', 'SYS01', '', 'False', 18, 'SYS01'),

    ('M20',      'M20',      '质量管理',   'Quality',  '',              '1', '',        'True', '', 'Menu',   'SYS02', '', 'False', 20, 'SYS01'),
    ('M2010',    'M2010',    '质量反馈',   'FeedBack', '',              '2', 'M20',     'True', '', 'Menu',   'SYS02', '', 'False', 21, 'SYS01'),
    ('M201010',  'M201010',  '问题处理',   'FeedBack', '',              '3', 'M2010',   'True', '', 'Menu',   'SYS02', '', 'False', 22, 'SYS01'),
    ('W2001',    'RalvoRix.CD01.FrmFeedBack', '问题反馈', 'FeedBack', 'RalvoRix.CD01', '4', 'M201010', 'True', '', 'Window', 'SYS02', '', 'True', 23, 'SYS01'),
    ('W2001B01', 'Query',    '查询',       'Query',    '',              '5', 'W2001',   'True', '', 'Button', 'SYS02', '', 'False', 24, 'SYS01'),
    ('W2001B02', 'Add',      '新增',       'Add',      '',              '5', 'W2001',   'True', '', 'Button', 'SYS02', '', 'False', 25, 'SYS01'),
    ('W2001B03', 'Edit',     '修改',       'Edit',     '',              '5', 'W2001',   'True', '', 'Button', 'SYS02', '', 'False', 26, 'SYS01'),
    ('W2001B04', 'Close',    '关闭',       'Close',    '',              '5', 'W2001',   'True', '', 'Button', 'SYS02', '', 'False', 27, 'SYS01'),

    ('M90',      'M90',      '系统管理',   'System',   '',              '1', '',        'True', '', 'Menu',   '',      '', 'False', 90, 'SYS01'),
    ('M9010',    'M9010',    '系统设置',   'Setting',  '',              '2', 'M90',     'True', '', 'Menu',   '',      '', 'False', 91, 'SYS01'),
    ('M901010',  'M901010',  '安全管理',   'Security', '',              '3', 'M9010',   'True', '', 'Menu',   '',      '', 'False', 92, 'SYS01'),
    ('W9001',    'RalvoRix.CD01.FrmSecurityManage', '安全策略', 'Security', 'RalvoRix.CD01', '4', 'M901010', 'False', '', 'Window', '', '', 'False', 93, 'SYS01'),
    ('W9001B01', 'Query',    '查询',       'Query',    '',              '5', 'W9001',   'True', '', 'Button', '',      '', 'False', 94, 'SYS01'),
    ('W9001B02', 'Close',    '关闭',       'Close',    '',              '5', 'W9001',   'True', '', 'Button', '',      '', 'False', 95, 'SYS01');

-- Role functions: admin has everything, the operator everything but the security window.
insert into core_app_rolerelate (id, funid, roleid, parentid)
    select row_number() over (order by idx), id, 'admin', parent_id from core_app_function;
insert into core_app_rolerelate (id, funid, roleid, parentid)
    select 100 + row_number() over (order by idx), id, 'operator', parent_id from core_app_function
     where id not in ('M90', 'M9010', 'M901010', 'W9001', 'W9001B01', 'W9001B02');

-- Navigation page: level-1 icons on 'Root' with a line, one drilled-down popup level (M10) and a
-- window level (M101010) whose 'Window' rows carry the window function IDs.
insert into core_app_navigationinfor (fid, assemblyname, caption, image, x, y, height, width, type, pid, classname) values
    ('M10',    '', '生产管理',   '', '80',  '60',  '80',  '80',  'Popup',  'Root',    ''),
    ('M20',    '', '质量管理',   '', '280', '60',  '80',  '80',  'Popup',  'Root',    ''),
    ('M90',    '', '系统管理',   '', '480', '60',  '80',  '80',  'Popup',  'Root',    ''),
    ('NAVL01', '', '',           '', '160', '100', '280', '100', 'Line',   'Root',    'true'),
    ('NAVL02', '', '',           '', '360', '100', '480', '100', 'Line',   'Root',    'true'),
    ('M1010',  '', '生产查询',   '', '80',  '60',  '80',  '80',  'Popup',  'M10',     ''),
    ('W1001',  '', '示例视图',   '', '80',  '60',  '80',  '80',  'Window', 'M101010', ''),
    ('W1002',  '', '订单查询',   '', '280', '60',  '80',  '80',  'Window', 'M101010', ''),
    ('NAVL03', '', '',           '', '160', '100', '280', '100', 'Line',   'M101010', 'all');

-- One enabled security policy and a disabled one.
insert into core_app_security (securityid, securityname, description, createtime, modifytime,
    passworderrorlockcyde, passworderrorlocklimit, passwordminlength, passwordmodifytime,
    passwordsometimes, usernameminlength, passwordfirstlogin, passwordlifetime, passwordnumchar,
    securityenabled, userrelogin) values
    ('SEC01', '默认策略', '密码至少6位，须含数字和字母', '2024-01-01 08:00:00', '2024-01-01 08:00:00',
        30, 5, 6, 90, 3, 4, '0', '0', '1', '1', '0'),
    ('SEC02', '宽松策略', '密码至少4位', '2024-01-02 08:00:00', '2024-01-02 08:00:00',
        0, 0, 4, 0, 0, 2, '0', '0', '0', '0', '0');

-- Feedback problem types and two problems.
insert into core_app_feedbacktype (qid, qname) values
    ('Q01', '系统错误'),
    ('Q02', '功能建议'),
    ('Q03', '数据问题');

insert into CORE_APP_FeedBack (fid, fsubject, ftype, fname, fdate, fupdate, fsdate, fdealdate,
    furgency, fcontent, fstate, fdealname, fdealnotes, fsolvetime) values
    ('240105093000', '登录后菜单为空', '系统错误', '操作员', '2024-01-05 09:30:00', '2024-01-05 09:30:00',
        '2024-01-10 00:00:00', '2024-01-05 09:30:00', '严重', '操作员登录后看不到质量管理菜单。', '未处理', '未指定', null, null),
    ('240106140000', '增加导出功能', '功能建议', '系统管理员', '2024-01-06 14:00:00', '2024-01-06 14:00:00',
        '2024-02-01 00:00:00', '2024-01-08 10:00:00', '一般', '问题反馈列表希望能导出。', '已处理', '系统管理员', '已加入计划', '2');
