namespace ZenteVan
{
    partial class Ribbon1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Ribbon1()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ribbon1));
            this.tab1 = this.Factory.CreateRibbonTab();
            this.tab4 = this.Factory.CreateRibbonTab();
            this.group12 = this.Factory.CreateRibbonGroup();
            this.separator1 = this.Factory.CreateRibbonSeparator();
            this.group16 = this.Factory.CreateRibbonGroup();
            this.group18 = this.Factory.CreateRibbonGroup();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.group2 = this.Factory.CreateRibbonGroup();
            this.group10 = this.Factory.CreateRibbonGroup();
            this.group17 = this.Factory.CreateRibbonGroup();
            this.separator4 = this.Factory.CreateRibbonSeparator();
            this.separator3 = this.Factory.CreateRibbonSeparator();
            this.separator2 = this.Factory.CreateRibbonSeparator();
            this.separator7 = this.Factory.CreateRibbonSeparator();
            this.group15 = this.Factory.CreateRibbonGroup();
            this.group7 = this.Factory.CreateRibbonGroup();
            this.group19 = this.Factory.CreateRibbonGroup();
            this.group20 = this.Factory.CreateRibbonGroup();
            this.group3 = this.Factory.CreateRibbonGroup();
            this.group5 = this.Factory.CreateRibbonGroup();
            this.group11 = this.Factory.CreateRibbonGroup();
            this.group6 = this.Factory.CreateRibbonGroup();
            this.group8 = this.Factory.CreateRibbonGroup();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.button37 = this.Factory.CreateRibbonButton();
            this.button28 = this.Factory.CreateRibbonButton();
            this.button29 = this.Factory.CreateRibbonButton();
            this.button31 = this.Factory.CreateRibbonButton();
            this.toggleButton1 = this.Factory.CreateRibbonToggleButton();
            this.button45 = this.Factory.CreateRibbonButton();
            this.button42 = this.Factory.CreateRibbonButton();
            this.button46 = this.Factory.CreateRibbonButton();
            this.button51 = this.Factory.CreateRibbonButton();
            this.menu4 = this.Factory.CreateRibbonMenu();
            this.button54 = this.Factory.CreateRibbonButton();
            this.button60 = this.Factory.CreateRibbonButton();
            this.button43 = this.Factory.CreateRibbonButton();
            this.button53 = this.Factory.CreateRibbonButton();
            this.menu2 = this.Factory.CreateRibbonMenu();
            this.button62 = this.Factory.CreateRibbonButton();
            this.button63 = this.Factory.CreateRibbonButton();
            this.button52 = this.Factory.CreateRibbonButton();
            this.button19 = this.Factory.CreateRibbonButton();
            this.button20 = this.Factory.CreateRibbonButton();
            this.menu3 = this.Factory.CreateRibbonMenu();
            this.button27 = this.Factory.CreateRibbonButton();
            this.button30 = this.Factory.CreateRibbonButton();
            this.button61 = this.Factory.CreateRibbonButton();
            this.button11 = this.Factory.CreateRibbonButton();
            this.menu6 = this.Factory.CreateRibbonMenu();
            this.button7 = this.Factory.CreateRibbonButton();
            this.button8 = this.Factory.CreateRibbonButton();
            this.button9 = this.Factory.CreateRibbonButton();
            this.button6 = this.Factory.CreateRibbonButton();
            this.button1 = this.Factory.CreateRibbonButton();
            this.button12 = this.Factory.CreateRibbonButton();
            this.menu5 = this.Factory.CreateRibbonMenu();
            this.button39 = this.Factory.CreateRibbonButton();
            this.btnAlignCenterInlineShapes = this.Factory.CreateRibbonButton();
            this.button18 = this.Factory.CreateRibbonButton();
            this.button64 = this.Factory.CreateRibbonButton();
            this.button24 = this.Factory.CreateRibbonButton();
            this.button48 = this.Factory.CreateRibbonButton();
            this.button13 = this.Factory.CreateRibbonButton();
            this.button59 = this.Factory.CreateRibbonButton();
            this.button3 = this.Factory.CreateRibbonButton();
            this.button2 = this.Factory.CreateRibbonButton();
            this.button4 = this.Factory.CreateRibbonButton();
            this.button5 = this.Factory.CreateRibbonButton();
            this.button25 = this.Factory.CreateRibbonButton();
            this.button26 = this.Factory.CreateRibbonButton();
            this.button15 = this.Factory.CreateRibbonButton();
            this.button47 = this.Factory.CreateRibbonButton();
            this.button10 = this.Factory.CreateRibbonButton();
            this.button17 = this.Factory.CreateRibbonButton();
            this.button50 = this.Factory.CreateRibbonButton();
            this.button56 = this.Factory.CreateRibbonButton();
            this.button55 = this.Factory.CreateRibbonButton();
            this.button57 = this.Factory.CreateRibbonButton();
            this.menu7 = this.Factory.CreateRibbonMenu();
            this.button44 = this.Factory.CreateRibbonButton();
            this.button58 = this.Factory.CreateRibbonButton();
            this.button14 = this.Factory.CreateRibbonButton();
            this.btnQuickQuote = this.Factory.CreateRibbonButton();
            this.button21 = this.Factory.CreateRibbonButton();
            this.button23 = this.Factory.CreateRibbonButton();
            this.button22 = this.Factory.CreateRibbonButton();
            this.toggleButton2 = this.Factory.CreateRibbonToggleButton();
            this.toggleButton3 = this.Factory.CreateRibbonToggleButton();
            this.button38 = this.Factory.CreateRibbonButton();
            this.button16 = this.Factory.CreateRibbonButton();
            this.button36 = this.Factory.CreateRibbonButton();
            this.button34 = this.Factory.CreateRibbonButton();
            this.button33 = this.Factory.CreateRibbonButton();
            this.button35 = this.Factory.CreateRibbonButton();
            this.btAbout = this.Factory.CreateRibbonButton();
            this.button32 = this.Factory.CreateRibbonButton();
            this.button49 = this.Factory.CreateRibbonButton();
            this.button40 = this.Factory.CreateRibbonButton();
            this.menu1 = this.Factory.CreateRibbonMenu();
            this.button41 = this.Factory.CreateRibbonButton();
            this.buttonView8 = this.Factory.CreateRibbonButton();
            this.buttonView9 = this.Factory.CreateRibbonButton();
            this.buttonView10 = this.Factory.CreateRibbonButton();
            this.buttonView1 = this.Factory.CreateRibbonButton();
            this.buttonView2 = this.Factory.CreateRibbonButton();
            this.buttonView3 = this.Factory.CreateRibbonButton();
            this.buttonView4 = this.Factory.CreateRibbonButton();
            this.buttonView5 = this.Factory.CreateRibbonButton();
            this.buttonView6 = this.Factory.CreateRibbonButton();
            this.buttonView7 = this.Factory.CreateRibbonButton();
            this.tab1.SuspendLayout();
            this.tab4.SuspendLayout();
            this.group12.SuspendLayout();
            this.group16.SuspendLayout();
            this.group18.SuspendLayout();
            this.group1.SuspendLayout();
            this.group2.SuspendLayout();
            this.group10.SuspendLayout();
            this.group17.SuspendLayout();
            this.group15.SuspendLayout();
            this.group7.SuspendLayout();
            this.group19.SuspendLayout();
            this.group20.SuspendLayout();
            this.group3.SuspendLayout();
            this.group5.SuspendLayout();
            this.group11.SuspendLayout();
            this.group6.SuspendLayout();
            this.group8.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab1.Label = "TabAddIns";
            this.tab1.Name = "tab1";
            // 
            // tab4
            // 
            this.tab4.Groups.Add(this.group12);
            this.tab4.Groups.Add(this.group16);
            this.tab4.Groups.Add(this.group18);
            this.tab4.Groups.Add(this.group1);
            this.tab4.Groups.Add(this.group2);
            this.tab4.Groups.Add(this.group10);
            this.tab4.Groups.Add(this.group17);
            this.tab4.Groups.Add(this.group15);
            this.tab4.Groups.Add(this.group7);
            this.tab4.Groups.Add(this.group19);
            this.tab4.Groups.Add(this.group20);
            this.tab4.Groups.Add(this.group3);
            this.tab4.Groups.Add(this.group5);
            this.tab4.Groups.Add(this.group11);
            this.tab4.Groups.Add(this.group6);
            this.tab4.Groups.Add(this.group8);
            this.tab4.Label = "GARDEBEX";
            this.tab4.Name = "tab4";
            // 
            // group12
            // 
            this.group12.Items.Add(this.button37);
            this.group12.Items.Add(this.button28);
            this.group12.Items.Add(this.button29);
            this.group12.Items.Add(this.separator1);
            this.group12.Items.Add(this.button31);
            this.group12.Label = "文档中心";
            this.group12.Name = "group12";
            // 
            // separator1
            // 
            this.separator1.Name = "separator1";
            // 
            // group16
            // 
            this.group16.Items.Add(this.toggleButton1);
            this.group16.Items.Add(this.button45);
            this.group16.Items.Add(this.button42);
            this.group16.Label = "系统";
            this.group16.Name = "group16";
            // 
            // group18
            // 
            this.group18.Items.Add(this.button46);
            this.group18.Items.Add(this.button51);
            this.group18.Items.Add(this.menu4);
            this.group18.Label = "视图";
            this.group18.Name = "group18";
            // 
            // group1
            // 
            this.group1.Items.Add(this.menu2);
            this.group1.Items.Add(this.button19);
            this.group1.Items.Add(this.button20);
            this.group1.Label = "清理";
            this.group1.Name = "group1";
            // 
            // group2
            // 
            this.group2.Items.Add(this.menu3);
            this.group2.Items.Add(this.button61);
            this.group2.Items.Add(this.button11);
            this.group2.Label = "列表";
            this.group2.Name = "group2";
            // 
            // group10
            // 
            this.group10.Items.Add(this.menu6);
            this.group10.Items.Add(this.menu5);
            this.group10.Label = "图表操作";
            this.group10.Name = "group10";
            // 
            // group17
            // 
            this.group17.Items.Add(this.button64);
            this.group17.Items.Add(this.separator4);
            this.group17.Items.Add(this.button24);
            this.group17.Items.Add(this.button48);
            this.group17.Items.Add(this.button13);
            this.group17.Items.Add(this.separator3);
            this.group17.Items.Add(this.button59);
            this.group17.Items.Add(this.button3);
            this.group17.Items.Add(this.button2);
            this.group17.Items.Add(this.separator2);
            this.group17.Items.Add(this.button4);
            this.group17.Items.Add(this.button5);
            this.group17.Items.Add(this.separator7);
            this.group17.Items.Add(this.button25);
            this.group17.Items.Add(this.button26);
            this.group17.Label = "常用";
            this.group17.Name = "group17";
            // 
            // separator4
            // 
            this.separator4.Name = "separator4";
            // 
            // separator3
            // 
            this.separator3.Name = "separator3";
            // 
            // separator2
            // 
            this.separator2.Name = "separator2";
            // 
            // separator7
            // 
            this.separator7.Name = "separator7";
            // 
            // group15
            // 
            this.group15.Items.Add(this.button15);
            this.group15.Items.Add(this.button47);
            this.group15.Label = "页面翻转";
            this.group15.Name = "group15";
            // 
            // group7
            // 
            this.group7.Items.Add(this.button10);
            this.group7.Items.Add(this.button17);
            this.group7.Label = "检查";
            this.group7.Name = "group7";
            // 
            // group19
            // 
            this.group19.Items.Add(this.button50);
            this.group19.Items.Add(this.button56);
            this.group19.Items.Add(this.button55);
            this.group19.Label = "大纲操作";
            this.group19.Name = "group19";
            // 
            // group20
            // 
            this.group20.Items.Add(this.button57);
            this.group20.Items.Add(this.menu7);
            this.group20.Items.Add(this.button14);
            this.group20.Items.Add(this.btnQuickQuote);
            this.group20.Label = "高级";
            this.group20.Name = "group20";
            // 
            // group3
            // 
            this.group3.Items.Add(this.button21);
            this.group3.Items.Add(this.button23);
            this.group3.Items.Add(this.button22);
            this.group3.Label = "提取生成";
            this.group3.Name = "group3";
            // 
            // group5
            // 
            this.group5.Items.Add(this.toggleButton2);
            this.group5.Items.Add(this.toggleButton3);
            this.group5.Label = "朗读";
            this.group5.Name = "group5";
            // 
            // group11
            // 
            this.group11.Items.Add(this.button38);
            this.group11.Items.Add(this.button16);
            this.group11.Items.Add(this.button36);
            this.group11.Label = "AI";
            this.group11.Name = "group11";
            // 
            // group6
            // 
            this.group6.Items.Add(this.button34);
            this.group6.Items.Add(this.button33);
            this.group6.Items.Add(this.button35);
            this.group6.Items.Add(this.btAbout);
            this.group6.Label = "用户中心";
            this.group6.Name = "group6";
            // 
            // group8
            // 
            this.group8.Items.Add(this.button32);
            this.group8.Items.Add(this.button49);
            this.group8.Items.Add(this.button40);
            this.group8.Label = "调试页面";
            this.group8.Name = "group8";
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // button37
            // 
            this.button37.Label = "方案库";
            this.button37.Name = "button37";
            this.button37.OfficeImageId = "FileSaveAsWordDocx";
            this.button37.ScreenTip = "方案集合，获得参考方案及参考模板。";
            this.button37.ShowImage = true;
            this.button37.SuperTip = "1、点击本按钮；\r\n2、打开窗口；\r\n3、点击下载按钮；\r\n4、后续会开放给用户进行自由买卖，敬请期待。";
            this.button37.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button37_Click);
            // 
            // button28
            // 
            this.button28.Label = "快速指南";
            this.button28.Name = "button28";
            this.button28.OfficeImageId = "FileSaveAsWordDocx";
            this.button28.ScreenTip = "本系统用户使用手册，介绍系统安装及使用等功能。";
            this.button28.ShowImage = true;
            this.button28.SuperTip = "1、点击本模板按钮；\r\n2、新建一个文档；\r\n3、另存为您设定的文件名（养成良好命名习惯，如：文件名-v0.1.2023050712）；\r\n4、基于该模板进行修改编辑。";
            this.button28.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button28_Click);
            // 
            // button29
            // 
            this.button29.Label = "加载到模板";
            this.button29.Name = "button29";
            this.button29.OfficeImageId = "UpgradeDocument";
            this.button29.ScreenTip = "将当前文档自动适配到系统文档模板中。";
            this.button29.ShowImage = true;
            this.button29.SuperTip = "1、建议大文档使用（内存不足仍可能崩溃）；\r\n2、点击【加载到模板】；\r\n3、如果很大，需要耐心等待。";
            this.button29.Visible = false;
            this.button29.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button29_Click);
            // 
            // button31
            // 
            this.button31.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.button31.Label = "新建方案";
            this.button31.Name = "button31";
            this.button31.OfficeImageId = "FileSaveAsWordDocx";
            this.button31.ScreenTip = "新建方案入口，将外部文档复制到本模板开始编辑工作。";
            this.button31.ShowImage = true;
            this.button31.SuperTip = "1、请先复制文档主体（不包括封面）；\r\n2、点击【基于模板创建】；\r\n3、复制到空模板。";
            this.button31.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button31_Click);
            // 
            // toggleButton1
            // 
            this.toggleButton1.Label = "格式保护";
            this.toggleButton1.Name = "toggleButton1";
            this.toggleButton1.OfficeImageId = "Lock";
            this.toggleButton1.ScreenTip = "针对当前文档，进行格式保护或者解除格式保护。";
            this.toggleButton1.ShowImage = true;
            this.toggleButton1.SuperTip = "1、点击【格式（保护/解除）】\r\n2、选中则保护格式，否则取消格式保护。\r\n注：格式保护意义重大，失去保护是造成格式混乱和不统一的重要原因！本设计去除格式保护仅为了扩充或调整格式使用！";
            this.toggleButton1.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.toggleButton1_Click);
            // 
            // button45
            // 
            this.button45.Label = "仅保存";
            this.button45.Name = "button45";
            this.button45.OfficeImageId = "SaveSelectionToAutoTextGallery";
            this.button45.ScreenTip = "仅仅对当前方案保存，不做其他操作。";
            this.button45.ShowImage = true;
            this.button45.SuperTip = "点击【仅保存】，同系统的【保存】";
            this.button45.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button45_Click);
            // 
            // button42
            // 
            this.button42.Label = "保存并升级";
            this.button42.Name = "button42";
            this.button42.OfficeImageId = "SaveSelectionToAutoTextGallery";
            this.button42.ScreenTip = "提供版本初步管理功能，自动升级副本，简化另存为版本复杂度和不一致性。";
            this.button42.ShowImage = true;
            this.button42.SuperTip = "自动升级版本，【文档名】-【版本号】【年月日小时分钟】，点击【升级保存】系统会有提示。";
            this.button42.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button42_Click);
            // 
            // button46
            // 
            this.button46.Label = "大纲";
            this.button46.Name = "button46";
            this.button46.OfficeImageId = "ToggleXmlMappingPane";
            this.button46.ScreenTip = "切换当前页面到大纲视图。";
            this.button46.ShowImage = true;
            this.button46.SuperTip = "点击【大纲】，切换到大纲视图。";
            this.button46.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button46_Click);
            // 
            // button51
            // 
            this.button51.Label = "页面";
            this.button51.Name = "button51";
            this.button51.OfficeImageId = "ToggleXmlMappingPane";
            this.button51.ScreenTip = "切换到页面视图，编辑模式。";
            this.button51.ShowImage = true;
            this.button51.SuperTip = "点击【页面】，切换到页面视图。";
            this.button51.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button51_Click);
            // 
            // menu4
            // 
            this.menu4.Items.Add(this.button54);
            this.menu4.Items.Add(this.button60);
            this.menu4.Items.Add(this.button43);
            this.menu4.Items.Add(this.button53);
            this.menu4.Label = "其他视图";
            this.menu4.Name = "menu4";
            this.menu4.OfficeImageId = "ToggleXmlMappingPane";
            this.menu4.ShowImage = true;
            // 
            // button54
            // 
            this.button54.Label = "阅读视图";
            this.button54.Name = "button54";
            this.button54.OfficeImageId = "ToggleXmlMappingPane";
            this.button54.ScreenTip = "切换到阅读视图，方便阅读查看。";
            this.button54.ShowImage = true;
            this.button54.SuperTip = "点击【阅读视图】，切换到阅读视图。";
            this.button54.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button54_Click);
            // 
            // button60
            // 
            this.button60.Label = "打印预览";
            this.button60.Name = "button60";
            this.button60.OfficeImageId = "ToggleXmlMappingPane";
            this.button60.ScreenTip = "打开打印预览页面，查看打印预览效果，方便快速打印。";
            this.button60.ShowImage = true;
            this.button60.SuperTip = "点击【打印预览】，切换到打印预览。";
            this.button60.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button60_Click);
            // 
            // button43
            // 
            this.button43.Label = "草稿视图";
            this.button43.Name = "button43";
            this.button43.OfficeImageId = "ToggleXmlMappingPane";
            this.button43.ScreenTip = "切换当前页面到草稿视图。";
            this.button43.ShowImage = true;
            this.button43.SuperTip = "点击【草稿】，切换到草稿视图。";
            this.button43.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button43_Click);
            // 
            // button53
            // 
            this.button53.Label = "Web版式";
            this.button53.Name = "button53";
            this.button53.OfficeImageId = "ToggleXmlMappingPane";
            this.button53.ScreenTip = "切换到Web版式视图。";
            this.button53.ShowImage = true;
            this.button53.SuperTip = "点击【Web版式】，切换到Web视图。";
            this.button53.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button53_Click);
            // 
            // menu2
            // 
            this.menu2.Items.Add(this.button62);
            this.menu2.Items.Add(this.button63);
            this.menu2.Items.Add(this.button52);
            this.menu2.Label = "剔除整理";
            this.menu2.Name = "menu2";
            this.menu2.OfficeImageId = "TableRowsDelete";
            this.menu2.ShowImage = true;
            // 
            // button62
            // 
            this.button62.Label = "整理回车";
            this.button62.Name = "button62";
            this.button62.OfficeImageId = "HyperlinkRemove";
            this.button62.ScreenTip = "删除选中范围内非法回车。";
            this.button62.ShowImage = true;
            this.button62.SuperTip = "1、选中区域；\r\n2、点击【删除回车】；\r\n3、完成后提示被选中范围内回车被删除。";
            this.button62.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button62_Click);
            // 
            // button63
            // 
            this.button63.Label = "剔除图片";
            this.button63.Name = "button63";
            this.button63.OfficeImageId = "HyperlinkRemove";
            this.button63.ScreenTip = "删除选中范围内除了大纲以外的所有内容。";
            this.button63.ShowImage = true;
            this.button63.SuperTip = "1、选中区域；\r\n2、点击【剔除图片】；\r\n3、完成后图片均被剔除。";
            this.button63.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button63_Click);
            // 
            // button52
            // 
            this.button52.Label = "剔除内容";
            this.button52.Name = "button52";
            this.button52.OfficeImageId = "HyperlinkRemove";
            this.button52.ScreenTip = "删除选中范围内除了大纲以外的所有内容。";
            this.button52.ShowImage = true;
            this.button52.SuperTip = "1、选中区域；\r\n2、点击【剔除内容】；\r\n3、完成后除大纲均被剔除。";
            this.button52.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button52_Click);
            // 
            // button19
            // 
            this.button19.Label = "删除空行";
            this.button19.Name = "button19";
            this.button19.OfficeImageId = "TableRowsDelete";
            this.button19.ScreenTip = "删除选中访问文本的空行。";
            this.button19.ShowImage = true;
            this.button19.SuperTip = "1、选中区域；\r\n2、点击【删除空行】；\r\n3、完成后提示被选中范围内多少空行被删除。";
            this.button19.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button19_Click);
            // 
            // button20
            // 
            this.button20.Label = "整理空格";
            this.button20.Name = "button20";
            this.button20.OfficeImageId = "HyperlinkRemove";
            this.button20.ScreenTip = "删除选中范围内的空格及TAB。";
            this.button20.ShowImage = true;
            this.button20.SuperTip = "1、选中区域；\r\n2、点击【删除空格】；\r\n3、完成后提示被选中范围内多少空格被删除。";
            this.button20.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button20_Click);
            // 
            // menu3
            // 
            this.menu3.Items.Add(this.button27);
            this.menu3.Items.Add(this.button30);
            this.menu3.Label = "快速列表";
            this.menu3.Name = "menu3";
            this.menu3.OfficeImageId = "ListLevelGallery";
            this.menu3.ShowImage = true;
            // 
            // button27
            // 
            this.button27.ImageName = "ListLevelGallery";
            this.button27.Label = "箭头列表";
            this.button27.Name = "button27";
            this.button27.OfficeImageId = "Bullets";
            this.button27.ScreenTip = "针对选中范围，自动批量生成箭头符号列表（要求段落为正文样式、不属于表中内容，且段尾非标点）。";
            this.button27.ShowImage = true;
            this.button27.SuperTip = "选中范围，凡是结尾没有标点的指定成箭头列表";
            this.button27.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button27_Click_1);
            // 
            // button30
            // 
            this.button30.Label = "遗漏列表查找";
            this.button30.Name = "button30";
            this.button30.OfficeImageId = "Bullets";
            this.button30.ScreenTip = "从当前光标位置开始，查找下一个没有被标记为箭头的列表。";
            this.button30.ShowImage = true;
            this.button30.SuperTip = "1、确定光标位置；\r\n2、点击按钮；\r\n3、光标自动定位到下一个没有被标记为箭头的列表。";
            this.button30.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button30_Click_4);
            // 
            // button61
            // 
            this.button61.Label = "更新目录题注";
            this.button61.Name = "button61";
            this.button61.OfficeImageId = "Bullets";
            this.button61.ScreenTip = "更新目录、图目录、表目录及图表题注。";
            this.button61.ShowImage = true;
            this.button61.SuperTip = "1、点击按钮；\r\n2、所有的目录以及图表目录都将被刷新。";
            this.button61.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button61_Click);
            // 
            // button11
            // 
            this.button11.Label = "捋顺页眉页脚";
            this.button11.Name = "button11";
            this.button11.OfficeImageId = "PageNambersInFooterInsertGallery";
            this.button11.ScreenTip = "捋顺页眉页脚，破除因分节符导致页眉页脚中断。";
            this.button11.ShowImage = true;
            this.button11.SuperTip = "1、自动失败捋顺；\r\n2、注意封面差异；\r\n3、手动检查。";
            this.button11.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button11_Click);
            // 
            // menu6
            // 
            this.menu6.Items.Add(this.button7);
            this.menu6.Items.Add(this.button8);
            this.menu6.Items.Add(this.button9);
            this.menu6.Items.Add(this.button6);
            this.menu6.Items.Add(this.button1);
            this.menu6.Items.Add(this.button12);
            this.menu6.Label = "表操作";
            this.menu6.Name = "menu6";
            this.menu6.OfficeImageId = "TableSelect";
            this.menu6.ShowImage = true;
            // 
            // button7
            // 
            this.button7.Label = "表文居左";
            this.button7.Name = "button7";
            this.button7.OfficeImageId = "TableSelect";
            this.button7.ScreenTip = "对选中区域的表格文字进行居左操作。";
            this.button7.ShowImage = true;
            this.button7.SuperTip = "1、选中包含单表或多表的区域；\r\n2、点击【表文居左】；\r\n3、完成后会弹出有多少表格被设置了样式。\r\n注：此功能依赖模板！";
            this.button7.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button7_Click);
            // 
            // button8
            // 
            this.button8.Label = "表文居右";
            this.button8.Name = "button8";
            this.button8.OfficeImageId = "TableSelect";
            this.button8.ScreenTip = "对选中区域的表格文字进行居右操作。";
            this.button8.ShowImage = true;
            this.button8.SuperTip = "1、选中包含单表或多表的区域；\r\n2、点击【表文居右】；\r\n3、完成后会弹出有多少表格被设置了样式。\r\n注：此功能依赖模板！";
            this.button8.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button8_Click);
            // 
            // button9
            // 
            this.button9.Label = "表文居中";
            this.button9.Name = "button9";
            this.button9.OfficeImageId = "TableSelect";
            this.button9.ScreenTip = "对选中区域的表格文字进行居中操作。";
            this.button9.ShowImage = true;
            this.button9.SuperTip = "1、选中包含单表或多表的区域；\r\n2、点击【表文居中】；\r\n3、完成后会弹出有多少表格被设置了样式。\r\n注：此功能依赖模板！";
            this.button9.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button9_Click);
            // 
            // button6
            // 
            this.button6.Label = "表首列居中";
            this.button6.Name = "button6";
            this.button6.OfficeImageId = "TableStyleNew";
            this.button6.ScreenTip = "对选中区域的表格首列进行居中操作。注：合并表格可能失效。";
            this.button6.ShowImage = true;
            this.button6.SuperTip = "1、选中包含单表或多表的区域；\r\n2、点击【表首列居中】；\r\n3、完成后会弹出有多少表格被设置了样式。\r\n注：合并单元格无效，此功能依赖模板！";
            this.button6.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button6_Click);
            // 
            // button1
            // 
            this.button1.Label = "表首行居中";
            this.button1.Name = "button1";
            this.button1.OfficeImageId = "TableStyleNew";
            this.button1.ScreenTip = "针对选中范围内的表格规范表头居中。注：合并单元格可能无法执行。";
            this.button1.ShowImage = true;
            this.button1.SuperTip = "1、选中包含单表或多表的区域；\r\n2、点击【表头居中】；\r\n3、完成后会弹出有多少表格被设置了样式。\r\n注：合并单元格无效，此功能依赖模板！";
            this.button1.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button1_Click);
            // 
            // button12
            // 
            this.button12.Label = "表适配";
            this.button12.Name = "button12";
            this.button12.OfficeImageId = "TableAutoFitContents";
            this.button12.ScreenTip = "对选中区域的表格进行适应页面大小操作。";
            this.button12.ShowImage = true;
            this.button12.SuperTip = "1、选中包含单表或多表的区域；\r\n2、点击【表适配】；\r\n3、完成后相应表格会适配当前页面大小。\r\n注：此功能依赖模板！";
            this.button12.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button12_Click);
            // 
            // menu5
            // 
            this.menu5.Items.Add(this.button39);
            this.menu5.Items.Add(this.btnAlignCenterInlineShapes);
            this.menu5.Items.Add(this.button18);
            this.menu5.Label = "图操作";
            this.menu5.Name = "menu5";
            this.menu5.OfficeImageId = "ContentControlPicture";
            this.menu5.ShowImage = true;
            // 
            // button39
            // 
            this.button39.Label = "图居中[30%]";
            this.button39.Name = "button39";
            this.button39.OfficeImageId = "ContentControlPicture";
            this.button39.ScreenTip = "对选中区域的所有图片进行居中并缩小到页面的30%大小。";
            this.button39.ShowImage = true;
            this.button39.SuperTip = "1、选中包含单图或多图的区域；\r\n2、点击【图居中[30%]】；\r\n3、完成后相应图片会改变大小并居中。\r\n注：此功能依赖模板！";
            this.button39.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button39_Click);
            // 
            // btnAlignCenterInlineShapes
            // 
            this.btnAlignCenterInlineShapes.Label = "图居中";
            this.btnAlignCenterInlineShapes.Name = "btnAlignCenterInlineShapes";
            this.btnAlignCenterInlineShapes.OfficeImageId = "ContentControlPicture";
            this.btnAlignCenterInlineShapes.ScreenTip = "对选中区域的所有图片进行居中操作。";
            this.btnAlignCenterInlineShapes.ShowImage = true;
            this.btnAlignCenterInlineShapes.SuperTip = "1、选中包含单图或多图的区域；\r\n2、点击【图居中】；\r\n3、完成后相应图片会页面居中。\r\n注：此功能依赖模板！";
            this.btnAlignCenterInlineShapes.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnAlignCenterInlineShapes_Click);
            // 
            // button18
            // 
            this.button18.Label = "图灰度";
            this.button18.Name = "button18";
            this.button18.OfficeImageId = "ContentControlPicture";
            this.button18.ScreenTip = "对选中区域的所有图片设置为灰度颜色。";
            this.button18.ShowImage = true;
            this.button18.SuperTip = "1、选中包含单图或多图的区域；\r\n2、点击【图灰度】；\r\n3、完成后相应图片会去除彩色。";
            this.button18.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button18_Click);
            // 
            // button64
            // 
            this.button64.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.button64.Label = "超级排版";
            this.button64.Name = "button64";
            this.button64.OfficeImageId = "XmlStructure";
            this.button64.ScreenTip = "批量完成选中文本整理、图表对齐、图表题注、图表大小等所有操作。";
            this.button64.ShowImage = true;
            this.button64.SuperTip = "1、选中范围；\r\n2、点击按钮；\r\n3、选择对应选项并点击【开始处理】按钮。\r\n注：此功能依赖模板！";
            this.button64.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button64_Click);
            // 
            // button24
            // 
            this.button24.Label = "表适配并居左";
            this.button24.Name = "button24";
            this.button24.OfficeImageId = "TableStyleNew";
            this.button24.ScreenTip = "针对选中范围内的表格自动适配页面大小并文字统一居左。";
            this.button24.ShowImage = true;
            this.button24.SuperTip = "1、选中包含单表或多表的区域；\r\n2、点击【表适配并居左】；\r\n3、完成后相应表格会同时完成适配页面及文字居左。\r\n注：此功能应用频繁并依赖模板！";
            this.button24.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button24_Click);
            // 
            // button48
            // 
            this.button48.Label = "表自定义";
            this.button48.Name = "button48";
            this.button48.OfficeImageId = "TableStyleNew";
            this.button48.ScreenTip = "打开表属性对话框，个性化表设计，重点支撑打开表边框位置调整选项。";
            this.button48.ShowImage = true;
            this.button48.SuperTip = "1、解决少量外部文档复制过来边框丧失的问题；\r\n2、选中包含单表或多表的区域；\r\n3、点击【表修正】；\r\n4、完成后相应表格会统一样式。";
            this.button48.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button48_Click);
            // 
            // button13
            // 
            this.button13.Label = "表修正";
            this.button13.Name = "button13";
            this.button13.OfficeImageId = "TableStyleNew";
            this.button13.ScreenTip = "针对选中范围内的表格如无边框则增加边框修饰。";
            this.button13.ShowImage = true;
            this.button13.SuperTip = "1、解决少量外部文档复制过来边框丧失的问题；\r\n2、选中包含单表或多表的区域；\r\n3、点击【表修正】；\r\n4、完成后相应表格会被被统一样式。";
            this.button13.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button13_Click);
            // 
            // button59
            // 
            this.button59.Label = "智能图适配";
            this.button59.Name = "button59";
            this.button59.OfficeImageId = "PictureStylesGallery";
            this.button59.ScreenTip = "针对选中范围内的图片统一大小并居中。";
            this.button59.ShowImage = true;
            this.button59.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button59_Click);
            // 
            // button3
            // 
            this.button3.Label = "图居中[80%]";
            this.button3.Name = "button3";
            this.button3.OfficeImageId = "PictureStylesGallery";
            this.button3.ScreenTip = "针对选中范围内的图片统一80%大小并居中。";
            this.button3.ShowImage = true;
            this.button3.SuperTip = "1、选中包含单图或多图的区域；\r\n2、点击【图居中[80%]】；\r\n3、完成后相应图片会改变大小并居中。\r\n注：此功能依赖模板！";
            this.button3.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Label = "图居中[50%]";
            this.button2.Name = "button2";
            this.button2.OfficeImageId = "PictureStylesGallery";
            this.button2.ScreenTip = "针对选中范围内的图片统一50%大小并居中。";
            this.button2.ShowImage = true;
            this.button2.SuperTip = "1、选中包含单图或多图的区域；\r\n2、点击【图居中[50%]】；\r\n3、完成后相应图片会改变大小并居中。\r\n注：此功能依赖模板！";
            this.button2.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button2_Click);
            // 
            // button4
            // 
            this.button4.Label = "图题注";
            this.button4.Name = "button4";
            this.button4.OfficeImageId = "XmlStructure";
            this.button4.ScreenTip = "为指定图片增加自动编号的图题注。";
            this.button4.ShowImage = true;
            this.button4.SuperTip = "1、将光标落到待标注图片之下（推荐）；\r\n2、点击【图题注】；\r\n3、完成后图片下会产生规范格式化后的图题注。\r\n注：此功能依赖模板！";
            this.button4.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button4_Click);
            // 
            // button5
            // 
            this.button5.Label = "表题注";
            this.button5.Name = "button5";
            this.button5.OfficeImageId = "XmlStructure";
            this.button5.ScreenTip = "为指定表格增加自动编号的表题注。";
            this.button5.ShowImage = true;
            this.button5.SuperTip = "1、将光标落到待标注表格之上（推荐）；\r\n2、点击【表题注】；\r\n3、完成后图片下会产生规范格式化后的表题注。\r\n注：此功能依赖模板！";
            this.button5.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button5_Click);
            // 
            // button25
            // 
            this.button25.Label = "智能图题注";
            this.button25.Name = "button25";
            this.button25.OfficeImageId = "XmlStructure";
            this.button25.ScreenTip = "对选中区域的所有图片进行识别并批量设置图题注。注：对常规题注具备一定的自识别能力。";
            this.button25.ShowImage = true;
            this.button25.SuperTip = "1、将光标落到待标注图片之下（推荐）；\r\n2、点击按钮；\r\n3、完成后图片下会产生规范格式化后的图题注。\r\n注：此功能依赖模板！";
            this.button25.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button25_Click);
            // 
            // button26
            // 
            this.button26.Label = "智能表题注";
            this.button26.Name = "button26";
            this.button26.OfficeImageId = "XmlStructure";
            this.button26.ScreenTip = "对选中区域的所有表格进行识别并批量设置表题注。注：对常规题注具备一定的自识别能力。";
            this.button26.ShowImage = true;
            this.button26.SuperTip = "1、将光标落到待标注表格之上（推荐）；\r\n2、点击按钮；\r\n3、完成后图片下会产生规范格式化后的表题注。\r\n注：此功能依赖模板！";
            this.button26.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button26_Click);
            // 
            // button15
            // 
            this.button15.Label = "插入转置";
            this.button15.Name = "button15";
            this.button15.OfficeImageId = "PageOrientationGallery";
            this.button15.ScreenTip = "在光标指定位置插入一个独立页面并翻转。";
            this.button15.ShowImage = true;
            this.button15.SuperTip = "1、针对表格、图片等对象偏宽，需横向页面粘贴而设计；\r\n2、光标落到待插入位置；\r\n3、点击【插入转置】；\r\n4、完成后会发现新增了一个独立的横向页面；\r\n5、以上功能反之亦然。";
            this.button15.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button15_Click);
            // 
            // button47
            // 
            this.button47.Label = "内容转置";
            this.button47.Name = "button47";
            this.button47.OfficeImageId = "PageOrientationGallery";
            this.button47.ScreenTip = "将选中区间范围内容页面翻转。";
            this.button47.ShowImage = true;
            this.button47.SuperTip = "1、针对表格、图片等对象偏宽，需横向页面粘贴而设计；\r\n2、光标落到待插入位置；\r\n3、点击【内容转置】；\r\n4、完成后会发现新增了一个独立的横向页面；\r\n5、以上功能反之亦然。";
            this.button47.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button47_Click);
            // 
            // button10
            // 
            this.button10.Label = "错误引用源";
            this.button10.Name = "button10";
            this.button10.OfficeImageId = "PageNumbersRemove";
            this.button10.ScreenTip = "查找系统未能正确引用域来源。";
            this.button10.ShowImage = true;
            this.button10.SuperTip = "点击【错误引用源】，启动系统检查功能。";
            this.button10.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button10_Click);
            // 
            // button17
            // 
            this.button17.Label = "错别字检查";
            this.button17.Name = "button17";
            this.button17.OfficeImageId = "ErrorChecking";
            this.button17.ScreenTip = "针对文档检查错别字。";
            this.button17.ShowImage = true;
            this.button17.SuperTip = "1、选中需要检查的段落或文字；\r\n2、点击【错别字检查】；\r\n3、完成后会输出结果（红色文字）。\r\n注：\r\n去除样式可以点击样式表中【清除样式】或者【正文文本】均可！\r\n2、此功能不保证持续提供!";
            this.button17.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button17_Click_1);
            // 
            // button50
            // 
            this.button50.Label = "大纲选择";
            this.button50.Name = "button50";
            this.button50.OfficeImageId = "Bullets";
            this.button50.ScreenTip = "选中当前光标所在大纲及子节点。";
            this.button50.ShowImage = true;
            this.button50.SuperTip = "1、点击【大纲选择】；2、当前光标所在大纲及子节点呈现被选中状态。";
            this.button50.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button50_Click);
            // 
            // button56
            // 
            this.button56.Label = "批量升级";
            this.button56.Name = "button56";
            this.button56.OfficeImageId = "Bullets";
            this.button56.ScreenTip = "前光标所在大纲及子节点递进上升1级。注：不包括正文。";
            this.button56.ShowImage = true;
            this.button56.SuperTip = "1、点击【批量升级】；2、所在大纲及子节点递进上升1级。";
            this.button56.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button56_Click);
            // 
            // button55
            // 
            this.button55.Label = "批量降级";
            this.button55.Name = "button55";
            this.button55.OfficeImageId = "Bullets";
            this.button55.ScreenTip = "前光标所在大纲及子节点递进下降1级。注：不包括正文。";
            this.button55.ShowImage = true;
            this.button55.SuperTip = "1、点击【批量降级】；2、所在大纲及子节点递进下降1级。";
            this.button55.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button55_Click);
            // 
            // button57
            // 
            this.button57.Label = "截取并分享...";
            this.button57.Name = "button57";
            this.button57.OfficeImageId = "QuickPartsInsertGallery";
            this.button57.ScreenTip = "针对选中区域内容截取成文件并复制文件到剪贴板中以分享给他人。";
            this.button57.ShowImage = true;
            this.button57.SuperTip = "1、选中自定义范围；2、点击【截取并分享...】;3、打开分享软件（微信、QQ等）窗口，鼠标或键盘发出粘贴命令。";
            this.button57.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button57_Click);
            // 
            // menu7
            // 
            this.menu7.Items.Add(this.button44);
            this.menu7.Items.Add(this.button58);
            this.menu7.Label = "Excel操作";
            this.menu7.Name = "menu7";
            this.menu7.OfficeImageId = "ConvertTextToTable";
            this.menu7.ShowImage = true;
            // 
            // button44
            // 
            this.button44.Label = "导出表到Excel";
            this.button44.Name = "button44";
            this.button44.OfficeImageId = "ConvertTextToTable";
            this.button44.ScreenTip = "将当前文档中选中范围内的表导出到Excel中进行编辑。";
            this.button44.ShowImage = true;
            this.button44.SuperTip = "1、选中一个范围；2、点击【导出表到Excel】；3、Excel会自动打开并会初步调整完成。";
            this.button44.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button44_Click);
            // 
            // button58
            // 
            this.button58.Label = "Excel导入表";
            this.button58.Name = "button58";
            this.button58.OfficeImageId = "ConvertTableToText";
            this.button58.ScreenTip = "将Excel中多个表批量导入到当前word文档中。";
            this.button58.ShowImage = true;
            this.button58.SuperTip = "1、点击【Excel导入表】；2、弹出窗口；3、选择Excel文件；4、选择导入的Sheet；5、勾选选项；6、点击【导入表格】。";
            this.button58.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button58_Click);
            // 
            // button14
            // 
            this.button14.Label = "摘抄助手";
            this.button14.Name = "button14";
            this.button14.OfficeImageId = "DrawInkMode";
            this.button14.ScreenTip = "辅助在文档编制过程中对多个片段进行临时摘抄。";
            this.button14.ShowImage = true;
            this.button14.SuperTip = "1、点击【摘抄助手】；\r\n2、右侧弹出操作窗口。";
            this.button14.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button14_Click);
            // 
            // btnQuickQuote
            // 
            this.btnQuickQuote.Label = "快速摘录";
            this.btnQuickQuote.Name = "btnQuickQuote";
            this.btnQuickQuote.OfficeImageId = "TranslationScreenTip";
            this.btnQuickQuote.ShowImage = true;
            this.btnQuickQuote.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button27_Click);
            // 
            // button21
            // 
            this.button21.Label = "提取大纲";
            this.button21.Name = "button21";
            this.button21.OfficeImageId = "XmlStructure";
            this.button21.ScreenTip = "提取当前文档大纲，可复制到剪贴板支持摘抄使用。";
            this.button21.ShowImage = true;
            this.button21.SuperTip = "1、点击【提取大纲】；\r\n2、根据弹出窗口指导进行选择；\r\n3、完成后会提取到剪贴板；\r\n4、可根据需要粘贴到excel后者ppt中实现快速编辑。\r\n注：针对文档功能清单制作场景有特别辅助意义！";
            this.button21.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button21_Click);
            // 
            // button23
            // 
            this.button23.Label = "图集合";
            this.button23.Name = "button23";
            this.button23.OfficeImageId = "PictureStylesGallery";
            this.button23.ScreenTip = "提取选中范围图到新建章节中。";
            this.button23.ShowImage = true;
            this.button23.SuperTip = "1、点击【图集合】；\r\n2、完成后会在末尾新增章节，将提取到的图片统一列出。\r\n注：针对需要汇集图片场景使用!";
            this.button23.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button23_Click);
            // 
            // button22
            // 
            this.button22.Label = "表集合";
            this.button22.Name = "button22";
            this.button22.OfficeImageId = "TableRepeatHeaderRows";
            this.button22.ScreenTip = "提取选中范围表到新建章节中。";
            this.button22.ShowImage = true;
            this.button22.SuperTip = "1、点击【表集合】；\r\n2、完成后会在末尾新增章节，将提取到的表格统一列出。\r\n注：针对需要汇集表格场景使用!";
            this.button22.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button22_Click);
            // 
            // toggleButton2
            // 
            this.toggleButton2.Label = "播放/暂停";
            this.toggleButton2.Name = "toggleButton2";
            this.toggleButton2.OfficeImageId = "PlayFromPage";
            this.toggleButton2.ScreenTip = "语音播放或暂停选中范围文字。";
            this.toggleButton2.ShowImage = true;
            this.toggleButton2.SuperTip = "1、选中文字；\r\n2、点击【播放/停止】\r\n3、播放或者停止当前正在朗读的选中文字内容。";
            this.toggleButton2.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.toggleButton2_Click);
            // 
            // toggleButton3
            // 
            this.toggleButton3.Label = "停止播放";
            this.toggleButton3.Name = "toggleButton3";
            this.toggleButton3.OfficeImageId = "PauseTimer";
            this.toggleButton3.ScreenTip = "停止正则进行的语音播放。";
            this.toggleButton3.ShowImage = true;
            this.toggleButton3.SuperTip = "1、点击【暂停/继续】\r\n2、针对正在朗读的内容进行暂停或继续操作。";
            this.toggleButton3.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.toggleButton3_Click);
            // 
            // button38
            // 
            this.button38.Label = "询问AI";
            this.button38.Name = "button38";
            this.button38.OfficeImageId = "Help";
            this.button38.ScreenTip = "集成AI工具，可以实现自动问答。";
            this.button38.ShowImage = true;
            this.button38.SuperTip = "1、输入或者选中文字作为问题；\r\n2、点击【询问AI】。";
            this.button38.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button38_Click);
            // 
            // button16
            // 
            this.button16.Label = "文字润色";
            this.button16.Name = "button16";
            this.button16.ScreenTip = "针对选中文字段落润色。";
            this.button16.ShowImage = true;
            this.button16.SuperTip = "1、选中需要润色的段落或文字；\r\n2、点击【文字润色】；\r\n3、完成后会输出结果（红色文字）。\r\n注：\r\n1、去除样式可以点击样式表中【清除样式】或者【正文文本】均可！\r\n2、此功能不保证持续提供！";
            this.button16.Visible = false;
            this.button16.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button16_Click_1);
            // 
            // button36
            // 
            this.button36.Label = "翻译";
            this.button36.Name = "button36";
            this.button36.OfficeImageId = "LinkedNotes";
            this.button36.ScreenTip = "针对选中段落进行翻译。";
            this.button36.ShowImage = true;
            this.button36.SuperTip = "1、输入或者选中文字作为问题；\r\n2、点击【询问AI】；\r\n3、完成后会输出结果（红色文字）。\r\n注：\r\n1、去除样式可以点击样式表中【清除样式】！\r\n2、此功能不保证持续提供!";
            this.button36.Visible = false;
            this.button36.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button36_Click_1);
            // 
            // button34
            // 
            this.button34.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.button34.Label = "登录/注册";
            this.button34.Name = "button34";
            this.button34.OfficeImageId = "FileCreateDocumentWorkspace";
            this.button34.ScreenTip = "登录或者重置密码。";
            this.button34.ShowImage = true;
            this.button34.SuperTip = "1、短信验证；\r\n2、也可以重置密码。\r\n";
            this.button34.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button34_Click);
            // 
            // button33
            // 
            this.button33.Label = "意见反馈";
            this.button33.Name = "button33";
            this.button33.OfficeImageId = "Help";
            this.button33.ScreenTip = "系统使用意见收集窗口。";
            this.button33.ShowImage = true;
            this.button33.SuperTip = "1、点击【意见反馈】；2、在窗口内输入意见或者直接上传当前文档收集意见。";
            this.button33.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button33_Click_1);
            // 
            // button35
            // 
            this.button35.Label = "升级下载";
            this.button35.Name = "button35";
            this.button35.OfficeImageId = "ControlsGallery";
            this.button35.ScreenTip = "系统有新版本后在此处可以提示并可进行下载。";
            this.button35.ShowImage = true;
            this.button35.SuperTip = "1、点击【升级下载】；2、打开升级下载窗口；3、选择最新版本下载。";
            this.button35.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button35_Click);
            // 
            // btAbout
            // 
            this.btAbout.Label = "推荐好友...";
            this.btAbout.Name = "btAbout";
            this.btAbout.OfficeImageId = "MessageNext";
            this.btAbout.ScreenTip = "将本系统推荐给他人。";
            this.btAbout.ShowImage = true;
            this.btAbout.SuperTip = "1、点击【推荐...】；2、弹出窗口；3、可以二维码分享、二维码打印、直接链接注册完成推荐。";
            this.btAbout.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button30_Click_3);
            // 
            // button32
            // 
            this.button32.Label = "注册";
            this.button32.Name = "button32";
            this.button32.OfficeImageId = "FileCreateDocumentWorkspace";
            this.button32.ScreenTip = "注册用户";
            this.button32.ShowImage = true;
            this.button32.SuperTip = "1、输入手机号；\r\n2、短信验证；\r\n3、勾选协议。";
            this.button32.Visible = false;
            this.button32.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button32_Click);
            // 
            // button49
            // 
            this.button49.Label = "Ribbon信息";
            this.button49.Name = "button49";
            this.button49.OfficeImageId = "DrawInkMode";
            this.button49.ScreenTip = "实时提取Ribbon中按钮信息，用于快速同步文档辅助。";
            this.button49.ShowImage = true;
            this.button49.SuperTip = "实时提取Ribbon中按钮信息，用于快速同步文档辅助。";
            this.button49.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button49_Click_1);
            // 
            // button40
            // 
            this.button40.Label = "高级替换";
            this.button40.Name = "button40";
            this.button40.OfficeImageId = "ReplyAll";
            this.button40.ScreenTip = "针对某目录下文档完成大批量文字替换。";
            this.button40.ShowImage = true;
            this.button40.SuperTip = "1、点击【高级替换】；2、打开窗口选择文件并进行操作。";
            this.button40.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button40_Click);
            // 
            // menu1
            // 
            this.menu1.Label = "扩展工具";
            this.menu1.Name = "menu1";
            // 
            // button41
            // 
            this.button41.Label = "系统图标处理[WORD]";
            this.button41.Name = "button41";
            this.button41.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button41_Click);
            // 
            // buttonView8
            // 
            this.buttonView8.Image = ((System.Drawing.Image)(resources.GetObject("buttonView8.Image")));
            this.buttonView8.Label = "图居中";
            this.buttonView8.Name = "buttonView8";
            this.buttonView8.OfficeImageId = "PictureFillCrop";
            this.buttonView8.ShowImage = true;
            this.buttonView8.SuperTip = "1、选中包含单图或多图的区域；\r\n2、点击【图居中】；\r\n3、完成后相应图片会页面居中。\r\n注：此功能依赖模板！";
            // 
            // buttonView9
            // 
            this.buttonView9.Image = ((System.Drawing.Image)(resources.GetObject("buttonView9.Image")));
            this.buttonView9.Label = "图灰度";
            this.buttonView9.Name = "buttonView9";
            this.buttonView9.OfficeImageId = "PictureColorTempertatureGallery";
            this.buttonView9.ShowImage = true;
            this.buttonView9.SuperTip = "1、选中包含单图或多图的区域；\r\n2、点击【图灰度】；\r\n3、完成后相应图片会去除彩色。";
            // 
            // buttonView10
            // 
            this.buttonView10.Image = ((System.Drawing.Image)(resources.GetObject("buttonView10.Image")));
            this.buttonView10.Label = "图居中[30%]";
            this.buttonView10.Name = "buttonView10";
            this.buttonView10.OfficeImageId = "PictureFillCrop";
            this.buttonView10.ShowImage = true;
            this.buttonView10.SuperTip = "1、选中包含单图或多图的区域；\r\n2、点击【图居中[30%]】；\r\n3、完成后相应图片会改变大小并居中。\r\n注：此功能依赖模板！";
            // 
            // buttonView1
            // 
            this.buttonView1.Image = ((System.Drawing.Image)(resources.GetObject("buttonView1.Image")));
            this.buttonView1.Label = "表头居中";
            this.buttonView1.Name = "buttonView1";
            this.buttonView1.OfficeImageId = "TableSelect";
            this.buttonView1.ShowImage = true;
            this.buttonView1.SuperTip = "1、选中包含单表或多表的区域；\r\n2、点击【表头居中】；\r\n3、完成后会弹出有多少表格被设置了样式。\r\n注：合并单元格无效，此功能依赖模板！";
            // 
            // buttonView2
            // 
            this.buttonView2.Image = ((System.Drawing.Image)(resources.GetObject("buttonView2.Image")));
            this.buttonView2.Label = "表首列居中";
            this.buttonView2.Name = "buttonView2";
            this.buttonView2.OfficeImageId = "TableSelect";
            this.buttonView2.ShowImage = true;
            this.buttonView2.SuperTip = "1、选中包含单表或多表的区域；\r\n2、点击【表首列居中】；\r\n3、完成后会弹出有多少表格被设置了样式。\r\n注：合并单元格无效，此功能依赖模板！";
            // 
            // buttonView3
            // 
            this.buttonView3.Image = ((System.Drawing.Image)(resources.GetObject("buttonView3.Image")));
            this.buttonView3.Label = "表文居左";
            this.buttonView3.Name = "buttonView3";
            this.buttonView3.OfficeImageId = "TableSelect";
            this.buttonView3.ShowImage = true;
            this.buttonView3.SuperTip = "1、选中包含单表或多表的区域；\r\n2、点击【表文居左】；\r\n3、完成后会弹出有多少表格被设置了样式。\r\n注：此功能依赖模板！";
            // 
            // buttonView4
            // 
            this.buttonView4.Image = ((System.Drawing.Image)(resources.GetObject("buttonView4.Image")));
            this.buttonView4.Label = "表文居右";
            this.buttonView4.Name = "buttonView4";
            this.buttonView4.OfficeImageId = "TableSelect";
            this.buttonView4.ShowImage = true;
            this.buttonView4.SuperTip = "1、选中包含单表或多表的区域；\r\n2、点击【表文居右】；\r\n3、完成后会弹出有多少表格被设置了样式。\r\n注：此功能依赖模板！";
            // 
            // buttonView5
            // 
            this.buttonView5.Image = ((System.Drawing.Image)(resources.GetObject("buttonView5.Image")));
            this.buttonView5.Label = "表文居中";
            this.buttonView5.Name = "buttonView5";
            this.buttonView5.OfficeImageId = "TableSelect";
            this.buttonView5.ShowImage = true;
            this.buttonView5.SuperTip = "1、选中包含单表或多表的区域；\r\n2、点击【表文居中】；\r\n3、完成后会弹出有多少表格被设置了样式。\r\n注：此功能依赖模板！";
            // 
            // buttonView6
            // 
            this.buttonView6.Image = ((System.Drawing.Image)(resources.GetObject("buttonView6.Image")));
            this.buttonView6.Label = "表适配";
            this.buttonView6.Name = "buttonView6";
            this.buttonView6.OfficeImageId = "TableAutoFitContents";
            this.buttonView6.ShowImage = true;
            this.buttonView6.SuperTip = "1、选中包含单表或多表的区域；\r\n2、点击【表适配】；\r\n3、完成后相应表格会适配当前页面大小。\r\n注：此功能依赖模板！";
            // 
            // buttonView7
            // 
            this.buttonView7.Image = ((System.Drawing.Image)(resources.GetObject("buttonView7.Image")));
            this.buttonView7.Label = "表修正";
            this.buttonView7.Name = "buttonView7";
            this.buttonView7.OfficeImageId = "TableSelect";
            this.buttonView7.ShowImage = true;
            this.buttonView7.SuperTip = "1、解决少量外部文档复制过来边框丧失的问题；\r\n2、选中包含单表或多表的区域；\r\n3、点击【表修正】；\r\n4、完成后相应表格会被被统一样式。";
            // 
            // Ribbon1
            // 
            this.Name = "Ribbon1";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.tab1);
            this.Tabs.Add(this.tab4);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Ribbon1_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.tab4.ResumeLayout(false);
            this.tab4.PerformLayout();
            this.group12.ResumeLayout(false);
            this.group12.PerformLayout();
            this.group16.ResumeLayout(false);
            this.group16.PerformLayout();
            this.group18.ResumeLayout(false);
            this.group18.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.group2.ResumeLayout(false);
            this.group2.PerformLayout();
            this.group10.ResumeLayout(false);
            this.group10.PerformLayout();
            this.group17.ResumeLayout(false);
            this.group17.PerformLayout();
            this.group15.ResumeLayout(false);
            this.group15.PerformLayout();
            this.group7.ResumeLayout(false);
            this.group7.PerformLayout();
            this.group19.ResumeLayout(false);
            this.group19.PerformLayout();
            this.group20.ResumeLayout(false);
            this.group20.PerformLayout();
            this.group3.ResumeLayout(false);
            this.group3.PerformLayout();
            this.group5.ResumeLayout(false);
            this.group5.PerformLayout();
            this.group11.ResumeLayout(false);
            this.group11.PerformLayout();
            this.group6.ResumeLayout(false);
            this.group6.PerformLayout();
            this.group8.ResumeLayout(false);
            this.group8.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        private Microsoft.Office.Tools.Ribbon.RibbonTab tab4;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group2;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group11;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group6;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group3;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group5;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton toggleButton2;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton toggleButton3;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group7;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group10;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group12;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group15;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group16;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group17;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator7;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group18;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group19;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group20;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton toggleButton1;
        private System.Windows.Forms.Timer timer;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu2;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu3;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu4;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu5;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu6;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu7;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group8;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator2;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator3;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator4;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button37;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button28;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button29;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button31;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button45;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button42;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button46;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button51;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button54;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button60;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button43;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button53;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button62;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button63;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button52;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button19;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button20;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button27;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button30;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button61;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button11;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button7;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button8;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button9;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button6;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button12;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button39;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnAlignCenterInlineShapes;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button18;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button64;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button24;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button48;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button13;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button59;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button3;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button2;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button4;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button5;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button25;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button26;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button15;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button47;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button10;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button17;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button50;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button56;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button55;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button57;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button44;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button58;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button14;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnQuickQuote;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button21;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button23;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button22;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button38;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button16;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button36;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button34;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button33;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button35;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btAbout;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button32;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button49;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button40;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button41;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonView8;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonView9;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonView10;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonView1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonView2;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonView3;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonView4;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonView5;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonView6;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonView7;
    }

    partial class ThisRibbonCollection
    {
        internal Ribbon1 Ribbon1
        {
            get { return this.GetRibbon<Ribbon1>(); }
        }
    }
}
