/*
 * Draws one level of a menu tree as a map of clickable buttons and connecting lines on navPanle1.
 * InitControl is the entry point. It saves the previous level, loads that level's stored layout
 * rows, places one button per tagged tree node, and then draws leftover rows as extra buttons and
 * Line rows as links. Clicks either open a window through the MDI parent or select a node in the
 * shared treeView, and the toolbar goes back one step or up one level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using System.Reflection;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Crainiate.Diagramming.Forms;
using Crainiate.Diagramming;
using RalvoRix.CA06;
using System.Data;
using System.Drawing;
using RalvoRix.CD04;
using CoreBpmRes;

namespace RalvoRix.CA02
{
    public class FrmNavigationNew : FrmBase
    {
        /// <summary>
        /// LoadNavInfo reloads ds.Tables[0] for each level. InitControl deletes rows as it matches
        /// them to tree nodes, so after placement the table holds only this level's unmatched rows.
        /// </summary>
        DataSet ds;
        private DataTable dataTable1;
        private DataColumn dataColumn1;
        private DataColumn dataColumn2;
        private DataColumn dataColumn3;
        private DataColumn dataColumn14;
        private DataColumn dataColumn15;
        private DataColumn dataColumn16;
        private DataColumn dataColumn17;
        private DataColumn dataColumn18;
        private DataColumn dataColumn19;
        private ImageList imageList1;
        private DataColumn dataColumn4;
        private DataColumn dataColumn5;
        private DataColumn dataColumn6;
        private DataColumn dataColumn7;
        private DataColumn dataColumn8;
        ImageList imgList;
        private NavPanle navPanle1;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbBack;
        private ToolStripButton tsbUp;

        /// <summary>
        /// One-step history: InitControl copies the current collection and id into backNodes and
        /// backPid before storing the new ones. Back can therefore return only to the level shown
        /// just before.
        /// </summary>
        TreeNodeCollection currentNodes = null;
        TreeNodeCollection backNodes = null;

        /// <summary>
        /// The top level is stored here as the empty string, even though its query uses Root.
        /// tsbBack tests backPid against that empty value.
        /// </summary>
        string currentPid = "";
        string backPid = "";
        /// <summary>
        /// The owning form must assign this before the panel or toolbar is clicked, because those
        /// handlers call into it.
        /// </summary>
        public TreeView treeView = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent runs first so the fields exist. imgList is then replaced by the
        /// shared NavDEPART_IMAGE list.
        /// </summary>
        public FrmNavigationNew()
            : base()
        {
            InitializeComponent();
            isLoadStlye = false;
            imgList = CoreImageList.NavDEPART_IMAGE;

        }

        /// <summary>
        /// Starts with no buttons and turns off the page layout that InitializeComponent enabled.
        /// </summary>
        private void FrmNavigationNew_Load(object sender, EventArgs e)
        {
            navPanle1.CusButton.Clear();
            if (CoreImageList.HA_BACKGROUND_IMAGE.Contains("WelcomePic"))
            {
            }

            navPanle1.Paging.Enabled = false;
        }

        /// <summary>
        /// Rebuilds the panel for the level with parent id ptuId and child nodes tnc. The order
        /// matters: save history, empty the panel, load rows, then place the tree nodes. Placing a
        /// node consumes its row, so a row matched to a node is not drawn again as a leftover
        /// button.
        /// </summary>
        public void InitControl(string ptuId, TreeNodeCollection tnc)
        {
            backNodes = currentNodes;
            currentNodes = tnc;
            backPid = currentPid;
            currentPid = ptuId;
            // An empty id means the top level, whose rows are stored under the parent id Root. The
            // substitution comes after currentPid is saved, so currentPid stays empty.
            if (ptuId == "")
            {
                ptuId = "Root";//树形导航的根节点
            }
            this.navPanle1.VerticalScroll.Value = 0;
            this.navPanle1.HorizontalScroll.Value = 0;
            navPanle1.Clear();
            navPanle1.CusButton.Clear();
            navPanle1.CusModel.Lines.Clear();
            navPanle1.Refresh();
            LoadNavInfo(ptuId);

            // Fallback grid for nodes without a stored row: 80 by 80 buttons, five per row, 120
            // apart across and 160 apart down, starting at (80,60). For example, the sixth placed
            // node lands at (80,220).
            int startx = 80;
            int starty = 60;
            int index = 0;

            foreach (TreeNode tn in tnc)
            {
                CoreMenuTag cmt = tn.Tag as CoreMenuTag;

                // A node without a CoreMenuTag is skipped and does not advance index, so it leaves
                // no gap in the grid.
                if (cmt == null)
                {
                    continue;
                }

                int endx = startx;
                int endy = starty;
                int height = 80;
                int width = 80;
                string ImageKey = "";

                // A row whose FID equals the node's id overrides position, size and image. The row
                // is then deleted, which keeps it out of the leftover pass below.
                DataRow[] drs = ds.Tables[0].Select("FID='" + cmt.Id + "'");
                if (drs.Length > 0)
                {

                    endx = int.Parse(drs[0]["X"].ToString());
                    endy = int.Parse(drs[0]["Y"].ToString());
                    height = int.Parse(drs[0]["HEIGHT"].ToString());
                    width = int.Parse(drs[0]["WIDTH"].ToString());
                    ImageKey = drs[0]["IMAGE"].ToString();
                    ds.Tables[0].Rows.Remove(drs[0]);
                    ds.Tables[0].AcceptChanges();
                }

                // Folder, system and button-function nodes become Popup buttons that drill down,
                // and window nodes become Window buttons. Any other type gets no button but still
                // takes a grid slot.
                switch (cmt.NodeType)
                {
                    case MenuTagNodeType.NODE_BUTTONFUNC:
                        AddIcon(cmt.Id,ImageKey,tn.Text,endx,endy,height,width);
                        break;
                    case MenuTagNodeType.NODE_FOLDER1:
                        AddIcon(cmt.Id,ImageKey,tn.Text,endx,endy,height,width);
                        break;
                    case MenuTagNodeType.NODE_FOLDER2:
                        AddIcon(cmt.Id,ImageKey,tn.Text,endx,endy,height,width);
                        break;
                    case MenuTagNodeType.NODE_SYSTEM:
                        AddIcon(cmt.Id,ImageKey,tn.Text,endx,endy,height,width);
                        break;
                    case MenuTagNodeType.NODE_WINFUNC:
                        AddFunctionButton(cmt,endx,endy,height,width,ImageKey);
                        break;
                    default:
                        break;
                }

                index++;
                if (index % 5 == 0)
                {
                    starty = starty + 160;
                    startx = 80;
                }
                else
                {
                    startx = startx + 120;
                }
            }
            int cc = ds.Tables[0].Rows.Count;
            // Rows left for this level are the ones that matched no tree node; lines are drawn below.
            DataRow[] drYes = ds.Tables[0].Select(string.Format("PID='{0}' and IsNull(TYPE,'')<>'Line'", ptuId));
            // A leftover button with no image gets a default from imageList1: 036.png when its
            // type contains Popup, 050.png otherwise.
            foreach (DataRow dr in drYes)
            {
                System.Drawing.Image pil = null;
                if (dr["IMAGE"].ToString() == "")
                {
                    if (dr["Type"].ToString().Contains("Popup"))
                    {
                        int imgIndex = imageList1.Images.IndexOfKey("036.png");
                        pil = imageList1.Images[imgIndex];

                    }
                    else
                    {
                        int imgIndex = imageList1.Images.IndexOfKey("050.png");
                        pil = imageList1.Images[imgIndex];
                    }

                }

                NavButton nb = new NavButton(dr["CAPTION"].ToString(), 
                    dr["IMAGE"].ToString(), new Point(int.Parse(dr["X"].ToString()), int.Parse(dr["Y"].ToString())), new Pen(Color.Gray), this.Font);
                nb.ItemSize = new Size(int.Parse(dr["WIDTH"].ToString()), int.Parse(dr["HEIGHT"].ToString()));
                nb.ItemType = dr["Type"].ToString();
                nb.IsAllowMove = false;
                // Only a type exactly equal to Popup sets Enable to false.
                if (dr["Type"].ToString().Equals("Popup"))
                {
                    nb.Enable = false;
                }
                if (pil != null)
                {
                    nb.ItemImage = pil;
                }
                nb.ItemKey = dr["FID"].ToString();
                navPanle1.CusButton.Add(nb);
            }
            // CLASSNAME selects the arrow style and X and Y give the start point. HEIGHT and WIDTH
            // are passed as the end point's x and y.
            DataRow[] drs2 = ds.Tables[0].Select(string.Format("PID='{0}' and TYPE='{1}'", ptuId, "Line"));
            foreach (DataRow dr in drs2)
            {
                AddLine(dr["FID"].ToString(), dr["CLASSNAME"].ToString(),int.Parse(dr["X"].ToString()), int.Parse(dr["Y"].ToString()), int.Parse(dr["HEIGHT"].ToString()), int.Parse(dr["WIDTH"].ToString()));
            }
            this.navPanle1.CusModel.ApplyTheme(navPanle1.CusTheme);
            navPanle1.Refresh();
            this.navPanle1.StopEdit();

        }

        /// <summary>
        /// Fills ds.Tables[0] with the navigation rows whose PID equals pid, queried through the
        /// CommonQuery server method. Null becomes empty and single quotes are doubled. Only eleven
        /// of the table's fourteen columns are selected.
        /// </summary>
        private void LoadNavInfo(string pid)
        {
            ds.Tables[0].Clear();
            string param = "SELECT FID,ASSEMBLYNAME,CAPTION,IMAGE,X,Y,TYPE,PID,CLASSNAME,HEIGHT,WIDTH FROM CORE_APP_NAVIGATIONINFOR WHERE PID='" + (pid ?? "").Replace("'", "''") +"'";
            CoreClientParam ccp = new CoreClientParam();
            ccp.ServerName = "CoreBpm.Authentication";
            ccp.MethodName = "CommonQuery";
            ccp.ServerParams = new object[] { param };
            ccp.SourceDataTable = ds.Tables[0];
            ExecuteQueryToDataTable(ccp, CoreInvokeType.Internal);
        }

        /// <summary>
        /// Adds one fixed link keyed by key. all puts arrows on both ends, true only on the end,
        /// and false on neither. Any other value leaves the start unmarked and the end with Link's
        /// default marker. The start point subtracts the panel's scroll offsets, and the end point
        /// adds them.
        /// </summary>
        private void AddLine(string key, string ArrowType, int startX, int startY,int endX, int endY)
        {
            Link link = new Link();
            link.SetKey(key);
            link.Start.Marker = new Marker(MarkerStyle.None);
            
            switch (ArrowType)
            {
                case "all":
                    link.End.Marker = new Arrow();
                    link.Start.Marker = new Arrow();
                    break;
                case "true":
                    link.Start.Marker = new Marker(MarkerStyle.None);
                    link.End.Marker = new Arrow();
                    break;
                case "false":
                    link.Start.Marker = new Marker(MarkerStyle.None);
                    link.End.Marker = new Marker(MarkerStyle.None);
                    break;
                default:
                    break;
            }
            

            link.AllowMove = false;
            link.Start.Location = new PointF(startX - this.navPanle1.HorizontalScroll.Value, startY - this.navPanle1.VerticalScroll.Value);
            link.DrawShadow = false;
            link.End.Location = new PointF(endX + this.navPanle1.HorizontalScroll.Value, endY + this.navPanle1.VerticalScroll.Value);
            this.navPanle1.CusModel.Lines.Add(link);
            navPanle1.CusModel.ApplyTheme(navPanle1.CusTheme);
            navPanle1.Refresh();

            
        }

        /// <summary>
        /// Adds a fixed Popup button keyed by the node id. With an empty image key it uses 036.png
        /// from imageList1.
        /// </summary>
        private void AddIcon(string id, string pic, string strText, int x, int y, int height, int width)
        {
            NavButton nb = new NavButton(strText, pic, new Point(x, y), new Pen(Color.Gray), this.Font);
            nb.IsAllowMove = false;
            nb.ItemSize = new Size(width,height);
            nb.ItemType = "Popup";
            if (pic == "" )
            {
                int imgIndex = imageList1.Images.IndexOfKey("036.png");
                nb.ItemImage = imageList1.Images[imgIndex];
            }
           
            nb.ItemKey = id;
            navPanle1.CusButton.Add(nb);
        }

        /// <summary>
        /// Adds a Window button that carries the node's CoreMenuTag in Tag for the click handler to
        /// pass on. Its caption comes from WinCaption, and an empty image key falls back to 050.png
        /// when imageList1 has that image.
        /// </summary>
        private void AddFunctionButton(CoreMenuTag cmt, int x, int y, int height, int width, string imageKey)
        {
            NavButton nb = new NavButton(cmt.WinCaption , imageKey, new Point(x, y), new Pen(Color.Gray), this.Font);
            nb.IsAllowMove = false;
            nb.ItemSize = new Size(width, height);
            nb.ItemType = "Window";
            // The button's enabled state comes straight from EnableWin. Clicking a disabled
            // button shows the no-permission message.
            nb.Enable = cmt.EnableWin;
            if (imageKey == "")
            {
                int imgIndex = imageList1.Images.IndexOfKey("050.png");
                if (imgIndex >= 0)
                {
                    nb.ItemImage = imageList1.Images[imgIndex];
                }
            }

            nb.ItemKey = cmt.Id;
            nb.Tag = cmt;
            navPanle1.CusButton.Add(nb);
        }

        /// <summary>
        /// Clicks on empty space do nothing. Window buttons open their form through the MDI parent,
        /// which must be a FrmMainNew. Every other button type drills down by selecting a tree
        /// node.
        /// </summary>
        private void navPanle1_MouseClick(object sender, MouseEventArgs e)
        {
            NavButton nb = this.navPanle1.GetItemAtPoint(e.Location) as NavButton;
            if (nb == null)
            { return; }

            if (nb.ItemType == "Window")
            {
                if (nb.Enable)
                {
                    FrmMainNew fmn = this.MdiParent as FrmMainNew;
                    fmn.OpenFormByNav(nb.Tag as CoreMenuTag);
                }
                else
                {
                    MessageBox.Show("无权限操作功能界面[ " + nb.ItemName + " ]，请与管理员联系！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // Find compares against TreeNode.Name and searches only this level. A button does
                // something only if a node here has a Name equal to its ItemKey.
                TreeNode[] tns = currentNodes.Find(nb.ItemKey, false);
                if (tns.Length > 0)
                {
                    TreeNode tn = tns[0];
                    treeView.Select();
                    treeView.SelectedNode = tn;
                }
                
            }
        }

        /// <summary>
        /// While the IsOpentNavigation option is set, every close request that raises FormClosing
        /// is cancelled.
        /// </summary>
        private void FrmNavigationNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CoreClientOption.StaticCoreClientOption.IsOpentNavigation)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Both buttons act mainly by changing treeView's selection. The exception is the top
        /// level, which has no tree node and is drawn directly through InitControl.
        /// </summary>
        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
	            case "tsbBack":
                		if(backNodes == null)
                        {return;}
                        treeView.Select();
                        TreeNode tnBack = FindNode(treeView, backPid);
                        if (tnBack == null)
                        {
                            // The earlier level is the top level: it is drawn directly, as tsbUp does.
                            if (backPid == "") { treeView.SelectedNode = null; InitControl("", treeView.Nodes); }
                            return;
                        }
                        treeView.SelectedNode = tnBack;
                        break;
	            case "tsbUp":
                        // If no node has the current id, Up does nothing. A node with no parent
                        // sits at the top level, so that level is redrawn from treeView.Nodes.
                        TreeNode tn2 = FindNode(treeView, currentPid);
                        if (tn2 == null) { return; }
                        treeView.Select();
                        TreeNode parentTn = tn2.Parent;
                        if (parentTn == null)
                        {
                            treeView.SelectedNode = null;
                            InitControl("",treeView.Nodes);
                        }
                        else
                        {
                            treeView.SelectedNode = parentTn;
                        }
                        break;
	
                default:
		                break;
            }
        }

        /// <summary>
        /// Searches each root in turn, depth first, and returns the first node whose Name equals
        /// strValue, or null.
        /// </summary>
        public static TreeNode FindNode(TreeView tvControl, string strValue)
        {
            TreeNode tnRet = null;
            foreach (TreeNode tn in tvControl.Nodes)
            {
                tnRet = FindNode(tn, strValue);//应用递归的方式进行
                if (tnRet != null)
                {
                    break;
                }
            }
            return tnRet;
        }

        /// <summary>
        /// Returns tnParent itself when its Name matches; otherwise returns the first match found
        /// in its children's subtrees, or null.
        /// </summary>
        public static TreeNode FindNode(TreeNode tnParent, string strValue)
        {
            if (tnParent == null) return null;
            if (tnParent.Name == strValue) return tnParent;

            TreeNode tnRet = null;
           
            TreeNode tnTemp = null;
            
            foreach (TreeNode tn in tnParent.Nodes)
            {
                tnTemp = FindNode(tn, strValue);
                if (tnTemp != null && tnTemp.Name == strValue)
                {
                    tnRet = tnTemp;
                    break;
                }
            }
            return tnRet;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. ds gets one table holding the queried columns plus IMAGEHIEHT,
        /// IMAGEWIDTH and IMAGELAYOUT. imageList1 holds the 036.png and 050.png fallbacks. The
        /// click, toolbar, load and closing handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNavigationNew));
            Crainiate.Diagramming.Forms.Paging paging1 = new Crainiate.Diagramming.Forms.Paging();
            Crainiate.Diagramming.Forms.Margin margin1 = new Crainiate.Diagramming.Forms.Margin();
            this.ds = new System.Data.DataSet();
            this.dataTable1 = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn14 = new System.Data.DataColumn();
            this.dataColumn15 = new System.Data.DataColumn();
            this.dataColumn16 = new System.Data.DataColumn();
            this.dataColumn17 = new System.Data.DataColumn();
            this.dataColumn18 = new System.Data.DataColumn();
            this.dataColumn19 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataColumn5 = new System.Data.DataColumn();
            this.dataColumn6 = new System.Data.DataColumn();
            this.dataColumn7 = new System.Data.DataColumn();
            this.dataColumn8 = new System.Data.DataColumn();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.navPanle1 = new RalvoRix.CA06.NavPanle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbBack = new System.Windows.Forms.ToolStripButton();
            this.tsbUp = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ds
            // 
            this.ds.DataSetName = "NewDataSet";
            this.ds.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable1});
            // 
            // dataTable1
            // 
            this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn14,
            this.dataColumn15,
            this.dataColumn16,
            this.dataColumn17,
            this.dataColumn18,
            this.dataColumn19,
            this.dataColumn4,
            this.dataColumn5,
            this.dataColumn6,
            this.dataColumn7,
            this.dataColumn8});
            this.dataTable1.TableName = "Table1";
            this.dataColumn1.ColumnName = "FID";
            this.dataColumn2.ColumnName = "ASSEMBLYNAME";
            this.dataColumn3.ColumnName = "CAPTION";
            this.dataColumn14.ColumnName = "IMAGE";
            this.dataColumn15.ColumnName = "X";
            this.dataColumn16.ColumnName = "Y";
            this.dataColumn17.ColumnName = "TYPE";
            this.dataColumn18.ColumnName = "PID";
            this.dataColumn19.ColumnName = "CLASSNAME";
            this.dataColumn4.ColumnName = "IMAGEHIEHT";
            this.dataColumn5.ColumnName = "IMAGEWIDTH";
            this.dataColumn6.ColumnName = "IMAGELAYOUT";
            this.dataColumn7.ColumnName = "HEIGHT";
            this.dataColumn8.ColumnName = "WIDTH";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "jlgl.jpg");
            this.imageList1.Images.SetKeyName(1, "kcgl.jpg");
            this.imageList1.Images.SetKeyName(2, "xsgl.jpg");
            this.imageList1.Images.SetKeyName(3, "jhgl.jpg");
            this.imageList1.Images.SetKeyName(4, "1.png");
            this.imageList1.Images.SetKeyName(5, "2.png");
            this.imageList1.Images.SetKeyName(6, "3.png");
            this.imageList1.Images.SetKeyName(7, "4.png");
            this.imageList1.Images.SetKeyName(8, "5.png");
            this.imageList1.Images.SetKeyName(9, "6.png");
            this.imageList1.Images.SetKeyName(10, "7.png");
            this.imageList1.Images.SetKeyName(11, "8.png");
            this.imageList1.Images.SetKeyName(12, "gif191.gif");
            this.imageList1.Images.SetKeyName(13, "gif192.gif");
            this.imageList1.Images.SetKeyName(14, "gif193.gif");
            this.imageList1.Images.SetKeyName(15, "gif194.gif");
            this.imageList1.Images.SetKeyName(16, "gif195.gif");
            this.imageList1.Images.SetKeyName(17, "gif196.gif");
            this.imageList1.Images.SetKeyName(18, "039.png");
            this.imageList1.Images.SetKeyName(19, "017.png");
            this.imageList1.Images.SetKeyName(20, "051.png");
            this.imageList1.Images.SetKeyName(21, "036.png");
            this.imageList1.Images.SetKeyName(22, "050.png");
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "jlgl.jpg");
            this.imgList.Images.SetKeyName(1, "kcgl.jpg");
            this.imgList.Images.SetKeyName(2, "xsgl.jpg");
            this.imgList.Images.SetKeyName(3, "jhgl.jpg");
            this.imgList.Images.SetKeyName(4, "039.png");
            this.imgList.Images.SetKeyName(5, "017.png");
            this.imgList.Images.SetKeyName(6, "036.png");
            // 
            // navPanle1
            // 
            this.navPanle1.AllowDrop = true;
            this.navPanle1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.navPanle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(222)))), ((int)(((byte)(247)))));
            this.navPanle1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.navPanle1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navPanle1.DragElement = null;
            this.navPanle1.DrawGrid = false;
            this.navPanle1.GridColor = System.Drawing.Color.Transparent;
            this.navPanle1.GridSize = new System.Drawing.Size(20, 20);
            this.navPanle1.Location = new System.Drawing.Point(0, 25);
            this.navPanle1.Name = "navPanle1";
            paging1.Enabled = true;
            margin1.Bottom = 0F;
            margin1.Left = 0F;
            margin1.Right = 0F;
            margin1.Top = 0F;
            paging1.Margin = margin1;
            paging1.Padding = new System.Drawing.SizeF(40F, 40F);
            paging1.Page = 1;
            paging1.PageSize = new System.Drawing.SizeF(793.7008F, 1122.52F);
            paging1.WorkspaceColor = System.Drawing.SystemColors.AppWorkspace;
            this.navPanle1.Paging = paging1;
            this.navPanle1.Size = new System.Drawing.Size(880, 371);
            this.navPanle1.TabIndex = 0;
            this.navPanle1.Zoom = 100F;
            this.navPanle1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.navPanle1_MouseClick);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbBack,
            this.tsbUp});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(880, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // tsbBack
            // 
            this.tsbBack.Image = ((System.Drawing.Image)(resources.GetObject("tsbBack.Image")));
            this.tsbBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBack.Name = "tsbBack";
            this.tsbBack.Size = new System.Drawing.Size(49, 22);
            this.tsbBack.Text = "后退";
            // 
            // tsbUp
            // 
            this.tsbUp.Image = ((System.Drawing.Image)(resources.GetObject("tsbUp.Image")));
            this.tsbUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUp.Name = "tsbUp";
            this.tsbUp.Size = new System.Drawing.Size(85, 22);
            this.tsbUp.Text = "返回上一级";
            // 
            // FrmNavigationNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(222)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(880, 396);
            this.Controls.Add(this.navPanle1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FrmNavigationNew";
            this.Text = "系统导航图";
            this.Load += new System.EventHandler(this.FrmNavigationNew_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmNavigationNew_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
