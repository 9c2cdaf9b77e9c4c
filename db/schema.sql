-- RalvoRix database for the application server stand-in (stubs/AppServer), PostgreSQL.
-- Tables and columns carry the names the client's SQL writes (unquoted, so PostgreSQL folds
-- them to lower case; the stand-in returns column names upper-cased). Values are stored the way
-- the client reads them: LVL, X, Y, HEIGHT, WIDTH and the flags are text.

-- Oracle functions used by the client's SQL -------------------------------------------------
-- nvl(a, b): coalesce for any two compatible types (nvl(max(to_number(id)),0) mixes numeric and integer).
create or replace function nvl(anycompatible, anycompatible) returns anycompatible
    language sql immutable as 'select coalesce($1, $2)';
-- to_number(text): Oracle's one-argument form (PostgreSQL only has to_number(text, format)).
create or replace function to_number(text) returns numeric
    language sql immutable strict as 'select trim($1)::numeric';

-- Users, roles, functions ----------------------------------------------------------------------
create table core_app_user (
    userid      varchar(50) primary key,
    username    varchar(100) not null,
    passwd      varchar(100) not null,
    deptid      varchar(50),
    roleid      varchar(50) not null,
    onlineflag  varchar(1) default '0',   -- '1' while logged in (login / Logoff)
    hostname    varchar(100),
    ipaddr      varchar(100),
    logintime   timestamp
);

create table core_app_role (
    roleid   varchar(50) primary key,
    rolename varchar(100)
);

create table core_app_server (
    id         varchar(50) primary key,   -- system id, = CORE_APP_FUNCTION.SYSID
    conname    varchar(50),
    servername varchar(100),
    idx        integer
);

-- Server methods called by invoke id (CoreInvokeType.External → MethodHandler).
create table core_app_invoke (
    id          varchar(50) primary key,  -- CoreClientParam.InvokeID
    servicename varchar(200) not null,
    methodname  varchar(100) not null
);

create table core_app_function (
    id           varchar(50) primary key,
    key          varchar(200),            -- form type full name / view key / web key / button key
    caption      varchar(200),
    image        varchar(100),
    assemblyname varchar(200),            -- assembly, 'Config' or 'WEB'
    lvl          varchar(2),              -- '1'..'4' as text
    parent_id    varchar(50),
    showribbon   varchar(10),             -- 'True'/'False'
    custominfo   varchar(500),
    type         varchar(20) not null,    -- 'Menu', 'Window', 'Button'
    sysid        varchar(50) default '',
    conname      varchar(50) default '',
    loadinitdata varchar(10),             -- 'True'/'False'
    idx          integer,
    cycid        varchar(50)              -- client system id (FrmMain's role-menu SQL)
);

create table core_app_rolerelate (
    id       integer primary key,         -- order of the role's menu
    funid    varchar(50) not null,
    roleid   varchar(50) not null,
    parentid varchar(50)
);

-- Audit ----------------------------------------------------------------------------------------
create table core_app_loginrecord (
    id        varchar(20),                -- "yyMMddHHmmss", may repeat
    userid    varchar(50),
    ip        varchar(100),
    ldatetime timestamp,
    edatetime timestamp
);

create table core_app_operationrecor (
    id           varchar(20),             -- "yyMMddHHmmss", repeats within one second
    windows      varchar(200),
    wid          varchar(50),
    pwid         varchar(50),
    loginid      varchar(20),
    assemblyname varchar(200),
    opentime     timestamp
);

-- Navigation page -----------------------------------------------------------------------------
create table core_app_navigationinfor (
    fid          varchar(50),
    assemblyname varchar(200),
    caption      varchar(200),
    image        varchar(100),
    x            varchar(10),             -- integer text
    y            varchar(10),
    height       varchar(10),             -- for 'Line' rows: end point x
    width        varchar(10),             -- for 'Line' rows: end point y
    type         varchar(20),             -- 'Popup', 'Line', 'Window'
    pid          varchar(50),             -- parent function id or 'Root'
    classname    varchar(50),             -- line arrows: 'all', 'true', 'false'
    imagehieht   varchar(10),
    imagewidth   varchar(10),
    imagelayout  varchar(20)
);

-- Grid views (ChangeGridLayout, FrmBase) --------------------------------------------------------
create table core_app_userview (
    id           varchar(20) primary key, -- a number as text: nvl(max(to_number(id)),0)+1
    userid       varchar(50),
    windowid     varchar(200),
    gridname     varchar(100),
    viewname     varchar(100),
    designdetail bytea,                   -- gzip of the UltraGrid layout XML
    lastuseflag  varchar(1)               -- '1' = the user's current view
);

-- Feedback ---------------------------------------------------------------------------------------
create table core_app_feedbacktype (
    qid   varchar(20) primary key,
    qname varchar(100) not null
);

create table CORE_APP_FeedBack (
    fid        varchar(20) primary key,   -- "yyMMddHHmmss"
    fsubject   varchar(200),
    ftype      varchar(100),
    fname      varchar(100),
    fdate      timestamp,
    fupdate    timestamp,
    fsdate     timestamp,
    fdealdate  timestamp,
    furgency   varchar(20),               -- 一般/中度/严重
    fcontent   varchar(4000),
    fstate     varchar(20),               -- 未处理/处理中/已处理/关闭
    fdealname  varchar(100),
    fdealnotes varchar(4000),
    fsolvetime varchar(50)
);

-- Security policy (RalvoRix.SD01.Security) -------------------------------------------------------
create table core_app_security (
    securityid             varchar(50) primary key,
    securityname           varchar(100) not null,
    description            varchar(500) default '',
    createtime             timestamp not null default localtimestamp,
    modifytime             timestamp,
    passworderrorlockcyde  integer not null default 0,
    passworderrorlocklimit integer not null default 0,
    passwordminlength      integer not null default 0,
    passwordmodifytime     integer not null default 0,
    passwordsometimes      integer not null default 0,
    usernameminlength      integer not null default 0,
    passwordfirstlogin     varchar(1) not null default '0',
    passwordlifetime       varchar(1) not null default '0',
    passwordnumchar        varchar(1) not null default '0',
    securityenabled        varchar(1) not null default '0',
    userrelogin            varchar(1) not null default '0'
);
