namespace PrireMex
{
    partial class frm_FTPMain
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_FTPMain));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("LocalViewStyle");
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet2 = new Infragistics.Win.UltraWinToolbars.OptionSet("ServerViewStyle");
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet3 = new Infragistics.Win.UltraWinToolbars.OptionSet("FileTransferType");
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet4 = new Infragistics.Win.UltraWinToolbars.OptionSet("ListViewStyle");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Toolbar_Main");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BUTTONTOOL_SITEMAP");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BUTTONTOOL_FTPCONNECT");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BUTTONTOOL_FTPCLOSE");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BUTTONTOOL_FILE_UPLOAD");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BUTTONTOOL_FILE_DOWNLOAD");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("POPUPTOOL_TRANSFER_MODE");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("POPUPTOOL_LAYOUT_MODE");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("POPUPTOOL_LISTVIEW_MODE");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonTool_7");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar_Menu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MAINMENU_FILE");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MAINMENU_EDIT");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MAINMENU_TOOL");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MAINMENU_CONFIG");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MAINMENU_HELF");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BUTTONTOOL_SITEMAP");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BUTTONTOOL_FTPCONNECT");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BUTTONTOOL_FTPCLOSE");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BUTTONTOOL_FILE_UPLOAD");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BUTTONTOOL_FILE_DOWNLOAD");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonTool_7");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOLBARBUTTON_LAYOUT_VERTICAL", "LocalViewStyle");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOLBARBUTTON_LAYOUT_HORIZONTAL", "LocalViewStyle");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MAINMENU_FILE");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_FILE_SITEMAP");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_FILE_IMAGEHOST");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_FILE_CLOSE");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_FILE_EXIT");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MAINMENU_EDIT");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_NEWFOLDER");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_RENAME");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_DELETE");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_COPY");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_CUT");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_PASTE");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_SELECT_ALL");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_SELECT_INVERSE");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_SELECT_CLEAR");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_REFRESH");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_FILE_SITEMAP");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_FILE_IMAGEHOST");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool11 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("POPUPTOOL_TRANSFER_MODE");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOLBUTTON_ASCII_MODE", "FileTransferType");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOLBUTTON_BINARY_MODE", "FileTransferType");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOLBUTTON_AUTO_MODE", "FileTransferType");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOLBUTTON_ASCII_MODE", "FileTransferType");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOLBUTTON_BINARY_MODE", "FileTransferType");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool12 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("POPUPTOOL_LAYOUT_MODE");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOLBARBUTTON_LAYOUT_VERTICAL", "LocalViewStyle");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOLBARBUTTON_LAYOUT_HORIZONTAL", "LocalViewStyle");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool13 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("POPUPTOOL_LISTVIEW_MODE");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOLBUTTON_LISTVIEW_LIST", "ListViewStyle");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool11 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOLBUTTON_LISTVIEW_ICON", "ListViewStyle");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool12 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOLBUTTON_LISTVIEW_DETAIL", "ListViewStyle");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool13 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOLBUTTON_THUMBNAIL_LIST", "ListViewStyle");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool14 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MAINMENU_TOOL");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_TOOL_UPLOAD");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_TOOL_DOWNLOAD");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_TOOL_MOVE");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_TOOL_PERMISSION");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool15 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MAINMENU_CONFIG");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_CONFIG_ENVIROMENT");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_CONFIG_ENVIROMENT");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool14 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOLBUTTON_AUTO_MODE", "FileTransferType");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool16 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MAINMENU_HELF");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_HELF_ABOUT");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_HELF_GO_SYNELIN");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_HELF_GO_BLOG");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_HELF_ABOUT");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool17 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("POPUPTOOL_COMMON_UI");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_FTP_UPLOAD");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_FTP_DOWNLOAD");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_PERMISSION");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool42 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_NEWFOLDER");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool43 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_RENAME");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool44 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_DELETE");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool45 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_MOVE");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool46 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_EDIT_COPY");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool47 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_EDIT_CUT");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool48 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_EDIT_PASTE");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool49 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_COPYTAG");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool50 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_REFRESH");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool51 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_FTP_UPLOAD");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool52 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_FTP_DOWNLOAD");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool53 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_NEWFOLDER");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool54 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_RENAME");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool55 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_DELETE");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool56 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_MOVE");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool57 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_PERMISSION");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool58 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_REFRESH");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool18 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("POPUPTOOL_TRANSFER_CANCEL");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool59 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_TRANSFER_CANCEL");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool60 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_TRANSFER_ALLCANCEL");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool61 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_TRANSFER_CANCEL");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool62 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_TRANSFER_ALLCANCEL");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool63 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_FILE_EXIT");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool64 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_FILE_CLOSE");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool65 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_NEWFOLDER");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool66 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_RENAME");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool67 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_DELETE");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool68 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_COPY");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool69 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_CUT");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool70 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_PASTE");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool71 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_SELECT_ALL");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool72 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_SELECT_INVERSE");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool73 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_SELECT_CLEAR");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool74 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_TOOL_UPLOAD");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool75 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_TOOL_DOWNLOAD");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool76 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_TOOL_MOVE");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool77 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_TOOL_PERMISSION");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool78 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_EDIT_COPY");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool79 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_EDIT_CUT");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool80 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_EDIT_PASTE");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool15 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOLBUTTON_LISTVIEW_LIST", "ListViewStyle");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool16 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOLBUTTON_LISTVIEW_ICON", "ListViewStyle");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool17 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOLBUTTON_LISTVIEW_DETAIL", "ListViewStyle");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool18 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOLBUTTON_THUMBNAIL_LIST", "ListViewStyle");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool81 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_EDIT_REFRESH");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool82 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOLBUTTON_COPYTAG");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool83 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_HELF_GO_SYNELIN");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool84 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MAINMENU_HELF_GO_BLOG");
            this.TabPageControl_Grid = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lsv_transfer = new Infragistics.Win.UltraWinListView.UltraListView();
            this.TabPageControl_Log = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.listBox_Msg = new System.Windows.Forms.ListBox();
            this.TabPageControl_imageHost = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.GroupBox_HostInfo = new Infragistics.Win.Misc.UltraGroupBox();
            this.lbl_OverCost = new Infragistics.Win.Misc.UltraLabel();
            this.lbl_OverTraffic = new Infragistics.Win.Misc.UltraLabel();
            this.lbl_UseTraffic = new Infragistics.Win.Misc.UltraLabel();
            this.lbl_UseHardDisk = new Infragistics.Win.Misc.UltraLabel();
            this.lbl_RefreshTime = new Infragistics.Win.Misc.UltraLabel();
            this.cmd_RefreshHostInfo = new Infragistics.Win.Misc.UltraButton();
            this.lbl_EndDate = new Infragistics.Win.Misc.UltraLabel();
            this.lbl_ServiceName = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ProgressBar_Traffic = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.ProgressBar_Hard = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.imageList_FTP = new System.Windows.Forms.ImageList(this.components);
            this.StatusBar_Main = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.imageList_QueueWork = new System.Windows.Forms.ImageList(this.components);
            this._frm_FTPMain_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.imageList_SubTool = new System.Windows.Forms.ImageList(this.components);
            this.imageList_MainToolbar = new System.Windows.Forms.ImageList(this.components);
            this._frm_FTPMain_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._frm_FTPMain_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._frm_FTPMain_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.DockManager_Main = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._frm_FTPMainUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._frm_FTPMainUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._frm_FTPMainUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._frm_FTPMainUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._frm_FTPMainAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.Panel_LocalTree = new System.Windows.Forms.Panel();
            this.Tree_Local = new Infragistics.Win.UltraWinTree.UltraTree();
            this.NavigationBar_Local = new Infragistics.Win.Misc.UltraNavigationBar();
            this.TabControl_Log = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.timer_connectionKeep = new System.Windows.Forms.Timer(this.components);
            this.Panel_ServerTree = new System.Windows.Forms.Panel();
            this.Tree_Server = new Infragistics.Win.UltraWinTree.UltraTree();
            this.cbo_FtpHistory = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.appStylistRuntime1 = new Infragistics.Win.AppStyling.Runtime.AppStylistRuntime(this.components);
            this.lsv_Local = new System.Windows.Forms.ListView();
            this.lsv_Server = new System.Windows.Forms.ListView();
            this.pan_Wait = new System.Windows.Forms.Panel();
            this.lbl_WatiMsg = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ultraPictureBox1 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.ToolbarsManager_Main = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.TabPageControl_Grid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lsv_transfer)).BeginInit();
            this.TabPageControl_Log.SuspendLayout();
            this.TabPageControl_imageHost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBox_HostInfo)).BeginInit();
            this.GroupBox_HostInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DockManager_Main)).BeginInit();
            this.Panel_LocalTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Tree_Local)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavigationBar_Local)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl_Log)).BeginInit();
            this.TabControl_Log.SuspendLayout();
            this.Panel_ServerTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Tree_Server)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FtpHistory)).BeginInit();
            this.pan_Wait.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarsManager_Main)).BeginInit();
            this.SuspendLayout();
            // 
            // TabPageControl_Grid
            // 
            this.TabPageControl_Grid.Controls.Add(this.lsv_transfer);
            this.TabPageControl_Grid.Location = new System.Drawing.Point(1, 1);
            this.TabPageControl_Grid.Name = "TabPageControl_Grid";
            this.TabPageControl_Grid.Size = new System.Drawing.Size(373, 140);
            // 
            // lsv_transfer
            // 
            this.lsv_transfer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lsv_transfer.Location = new System.Drawing.Point(0, 0);
            this.lsv_transfer.Name = "lsv_transfer";
            this.lsv_transfer.Size = new System.Drawing.Size(373, 140);
            this.lsv_transfer.TabIndex = 2;
            this.lsv_transfer.Text = "ultraListView1";
            // 
            // TabPageControl_Log
            // 
            this.TabPageControl_Log.Controls.Add(this.listBox_Msg);
            this.TabPageControl_Log.Location = new System.Drawing.Point(-10000, -10000);
            this.TabPageControl_Log.Name = "TabPageControl_Log";
            this.TabPageControl_Log.Size = new System.Drawing.Size(373, 140);
            // 
            // listBox_Msg
            // 
            this.listBox_Msg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox_Msg.FormattingEnabled = true;
            this.listBox_Msg.HorizontalScrollbar = true;
            this.listBox_Msg.ItemHeight = 12;
            this.listBox_Msg.Location = new System.Drawing.Point(0, 0);
            this.listBox_Msg.Name = "listBox_Msg";
            this.listBox_Msg.ScrollAlwaysVisible = true;
            this.listBox_Msg.Size = new System.Drawing.Size(373, 136);
            this.listBox_Msg.TabIndex = 1;
            // 
            // TabPageControl_imageHost
            // 
            this.TabPageControl_imageHost.AutoScroll = true;
            this.TabPageControl_imageHost.Controls.Add(this.GroupBox_HostInfo);
            this.TabPageControl_imageHost.Location = new System.Drawing.Point(-10000, -10000);
            this.TabPageControl_imageHost.Name = "TabPageControl_imageHost";
            this.TabPageControl_imageHost.Size = new System.Drawing.Size(373, 140);
            // 
            // GroupBox_HostInfo
            // 
            this.GroupBox_HostInfo.Controls.Add(this.lbl_OverCost);
            this.GroupBox_HostInfo.Controls.Add(this.lbl_OverTraffic);
            this.GroupBox_HostInfo.Controls.Add(this.lbl_UseTraffic);
            this.GroupBox_HostInfo.Controls.Add(this.lbl_UseHardDisk);
            this.GroupBox_HostInfo.Controls.Add(this.lbl_RefreshTime);
            this.GroupBox_HostInfo.Controls.Add(this.cmd_RefreshHostInfo);
            this.GroupBox_HostInfo.Controls.Add(this.lbl_EndDate);
            this.GroupBox_HostInfo.Controls.Add(this.lbl_ServiceName);
            this.GroupBox_HostInfo.Controls.Add(this.ultraLabel5);
            this.GroupBox_HostInfo.Controls.Add(this.ultraLabel4);
            this.GroupBox_HostInfo.Controls.Add(this.ultraLabel3);
            this.GroupBox_HostInfo.Controls.Add(this.ultraLabel2);
            this.GroupBox_HostInfo.Controls.Add(this.ultraLabel1);
            this.GroupBox_HostInfo.Controls.Add(this.ProgressBar_Traffic);
            this.GroupBox_HostInfo.Controls.Add(this.ProgressBar_Hard);
            this.GroupBox_HostInfo.Location = new System.Drawing.Point(9, 7);
            this.GroupBox_HostInfo.Name = "GroupBox_HostInfo";
            this.GroupBox_HostInfo.Size = new System.Drawing.Size(635, 192);
            this.GroupBox_HostInfo.TabIndex = 1;
            this.GroupBox_HostInfo.Text = "호스팅 사용자 정보";
            // 
            // lbl_OverCost
            // 
            this.lbl_OverCost.Location = new System.Drawing.Point(17, 121);
            this.lbl_OverCost.Name = "lbl_OverCost";
            this.lbl_OverCost.Size = new System.Drawing.Size(106, 15);
            this.lbl_OverCost.TabIndex = 15;
            this.lbl_OverCost.Text = "미납 추가 트래픽";
            // 
            // lbl_OverTraffic
            // 
            this.lbl_OverTraffic.Location = new System.Drawing.Point(115, 100);
            this.lbl_OverTraffic.Name = "lbl_OverTraffic";
            this.lbl_OverTraffic.Size = new System.Drawing.Size(116, 15);
            this.lbl_OverTraffic.TabIndex = 14;
            this.lbl_OverTraffic.Text = "10G사용";
            // 
            // lbl_UseTraffic
            // 
            this.lbl_UseTraffic.Location = new System.Drawing.Point(375, 77);
            this.lbl_UseTraffic.Name = "lbl_UseTraffic";
            this.lbl_UseTraffic.Size = new System.Drawing.Size(176, 15);
            this.lbl_UseTraffic.TabIndex = 13;
            this.lbl_UseTraffic.Text = "총 20G/ 1G사용";
            // 
            // lbl_UseHardDisk
            // 
            this.lbl_UseHardDisk.Location = new System.Drawing.Point(375, 54);
            this.lbl_UseHardDisk.Name = "lbl_UseHardDisk";
            this.lbl_UseHardDisk.Size = new System.Drawing.Size(254, 15);
            this.lbl_UseHardDisk.TabIndex = 12;
            this.lbl_UseHardDisk.Text = "총 20G/ 1G사용";
            // 
            // lbl_RefreshTime
            // 
            this.lbl_RefreshTime.AutoSize = true;
            this.lbl_RefreshTime.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_RefreshTime.Location = new System.Drawing.Point(17, 27);
            this.lbl_RefreshTime.Name = "lbl_RefreshTime";
            this.lbl_RefreshTime.Size = new System.Drawing.Size(238, 16);
            this.lbl_RefreshTime.TabIndex = 11;
            this.lbl_RefreshTime.Text = "[2009-07-01 11:12:50  의 정보 입니다]";
            // 
            // cmd_RefreshHostInfo
            // 
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmd_RefreshHostInfo.Appearance = appearance1;
            this.cmd_RefreshHostInfo.ImageSize = new System.Drawing.Size(48, 48);
            this.cmd_RefreshHostInfo.Location = new System.Drawing.Point(573, 129);
            this.cmd_RefreshHostInfo.Name = "cmd_RefreshHostInfo";
            this.cmd_RefreshHostInfo.Size = new System.Drawing.Size(56, 52);
            this.cmd_RefreshHostInfo.TabIndex = 10;
            this.cmd_RefreshHostInfo.Click += new System.EventHandler(this.cmd_RefreshHostInfo_Click);
            // 
            // lbl_EndDate
            // 
            this.lbl_EndDate.Location = new System.Drawing.Point(130, 168);
            this.lbl_EndDate.Name = "lbl_EndDate";
            this.lbl_EndDate.Size = new System.Drawing.Size(277, 13);
            this.lbl_EndDate.TabIndex = 8;
            this.lbl_EndDate.Text = "2009-06-01부터 2009-09-01까지";
            // 
            // lbl_ServiceName
            // 
            this.lbl_ServiceName.Location = new System.Drawing.Point(130, 149);
            this.lbl_ServiceName.Name = "lbl_ServiceName";
            this.lbl_ServiceName.Size = new System.Drawing.Size(107, 13);
            this.lbl_ServiceName.TabIndex = 7;
            this.lbl_ServiceName.Text = "무제한 대역폭";
            // 
            // ultraLabel5
            // 
            this.ultraLabel5.Location = new System.Drawing.Point(17, 168);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(107, 13);
            this.ultraLabel5.TabIndex = 6;
            this.ultraLabel5.Text = "사용 서비스 종료 :";
            // 
            // ultraLabel4
            // 
            this.ultraLabel4.Location = new System.Drawing.Point(17, 149);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(107, 13);
            this.ultraLabel4.TabIndex = 5;
            this.ultraLabel4.Text = "사용 서비스 이름 :";
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.Location = new System.Drawing.Point(17, 100);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(72, 15);
            this.ultraLabel3.TabIndex = 4;
            this.ultraLabel3.Text = "추가 트래픽";
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.Location = new System.Drawing.Point(17, 77);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(72, 15);
            this.ultraLabel2.TabIndex = 3;
            this.ultraLabel2.Text = "기본 트래픽";
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point(17, 54);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(72, 15);
            this.ultraLabel1.TabIndex = 2;
            this.ultraLabel1.Text = "사용량";
            // 
            // ProgressBar_Traffic
            // 
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.TextHAlignAsString = "Center";
            appearance2.TextVAlignAsString = "Middle";
            this.ProgressBar_Traffic.Appearance = appearance2;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.ProgressBar_Traffic.FillAppearance = appearance3;
            this.ProgressBar_Traffic.Location = new System.Drawing.Point(115, 75);
            this.ProgressBar_Traffic.Name = "ProgressBar_Traffic";
            this.ProgressBar_Traffic.Size = new System.Drawing.Size(254, 20);
            this.ProgressBar_Traffic.TabIndex = 1;
            this.ProgressBar_Traffic.Text = "[Formatted]";
            // 
            // ProgressBar_Hard
            // 
            appearance4.BackColor = System.Drawing.Color.White;
            appearance4.TextHAlignAsString = "Center";
            appearance4.TextVAlignAsString = "Middle";
            this.ProgressBar_Hard.Appearance = appearance4;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.ProgressBar_Hard.FillAppearance = appearance5;
            this.ProgressBar_Hard.Location = new System.Drawing.Point(115, 51);
            this.ProgressBar_Hard.Name = "ProgressBar_Hard";
            this.ProgressBar_Hard.Size = new System.Drawing.Size(254, 20);
            this.ProgressBar_Hard.TabIndex = 0;
            this.ProgressBar_Hard.Text = "[Formatted]";
            // 
            // imageList_FTP
            // 
            this.imageList_FTP.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_FTP.ImageStream")));
            this.imageList_FTP.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_FTP.Images.SetKeyName(0, "folder_closed.ico");
            this.imageList_FTP.Images.SetKeyName(1, "folder_open.ico");
            // 
            // StatusBar_Main
            // 
            this.StatusBar_Main.BorderStylePanel = Infragistics.Win.UIElementBorderStyle.TwoColor;
            this.StatusBar_Main.ImageList = this.imageList_QueueWork;
            this.StatusBar_Main.Location = new System.Drawing.Point(0, 578);
            this.StatusBar_Main.Name = "StatusBar_Main";
            ultraStatusPanel1.Width = 200;
            ultraStatusPanel3.Width = 20;
            appearance6.BackColor = System.Drawing.Color.Transparent;
            ultraStatusPanel4.Appearance = appearance6;
            ultraStatusPanel4.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            ultraStatusPanel4.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Progress;
            ultraStatusPanel4.Width = 150;
            this.StatusBar_Main.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3,
            ultraStatusPanel4});
            this.StatusBar_Main.Size = new System.Drawing.Size(765, 23);
            this.StatusBar_Main.TabIndex = 0;
            this.StatusBar_Main.Text = "가온웨어의 PrireMex 입니다";
            this.StatusBar_Main.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.XP;
            // 
            // imageList_QueueWork
            // 
            this.imageList_QueueWork.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_QueueWork.ImageStream")));
            this.imageList_QueueWork.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_QueueWork.Images.SetKeyName(0, "waiting.ico");
            this.imageList_QueueWork.Images.SetKeyName(1, "down.ico");
            this.imageList_QueueWork.Images.SetKeyName(2, "up.ico");
            // 
            // _frm_FTPMain_Toolbars_Dock_Area_Left
            // 
            this._frm_FTPMain_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._frm_FTPMain_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._frm_FTPMain_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._frm_FTPMain_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._frm_FTPMain_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 81);
            this._frm_FTPMain_Toolbars_Dock_Area_Left.Name = "_frm_FTPMain_Toolbars_Dock_Area_Left";
            this._frm_FTPMain_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 497);
            this._frm_FTPMain_Toolbars_Dock_Area_Left.ToolbarsManager = this.ToolbarsManager_Main;
            // 
            // imageList_SubTool
            // 
            this.imageList_SubTool.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_SubTool.ImageStream")));
            this.imageList_SubTool.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_SubTool.Images.SetKeyName(0, "ftpicon_01.ico");
            this.imageList_SubTool.Images.SetKeyName(1, "ftpicon_02.ico");
            this.imageList_SubTool.Images.SetKeyName(2, "ftpicon_03.ico");
            this.imageList_SubTool.Images.SetKeyName(3, "ftpicon_04.ico");
            this.imageList_SubTool.Images.SetKeyName(4, "ftpicon_05.ico");
            this.imageList_SubTool.Images.SetKeyName(5, "ftpicon_06.ico");
            this.imageList_SubTool.Images.SetKeyName(6, "ftpicon_07.ico");
            this.imageList_SubTool.Images.SetKeyName(7, "ftpicon_08.ico");
            // 
            // imageList_MainToolbar
            // 
            this.imageList_MainToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_MainToolbar.ImageStream")));
            this.imageList_MainToolbar.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_MainToolbar.Images.SetKeyName(0, "ftpicon_01.ico");
            this.imageList_MainToolbar.Images.SetKeyName(1, "ftpicon_02.ico");
            this.imageList_MainToolbar.Images.SetKeyName(2, "ftpicon_03.ico");
            this.imageList_MainToolbar.Images.SetKeyName(3, "ftpicon_04.ico");
            this.imageList_MainToolbar.Images.SetKeyName(4, "ftpicon_05.ico");
            this.imageList_MainToolbar.Images.SetKeyName(5, "ftpicon_06.ico");
            this.imageList_MainToolbar.Images.SetKeyName(6, "ftpicon_07.ico");
            this.imageList_MainToolbar.Images.SetKeyName(7, "ftpicon_08.ico");
            // 
            // _frm_FTPMain_Toolbars_Dock_Area_Right
            // 
            this._frm_FTPMain_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._frm_FTPMain_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._frm_FTPMain_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._frm_FTPMain_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._frm_FTPMain_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(765, 81);
            this._frm_FTPMain_Toolbars_Dock_Area_Right.Name = "_frm_FTPMain_Toolbars_Dock_Area_Right";
            this._frm_FTPMain_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 497);
            this._frm_FTPMain_Toolbars_Dock_Area_Right.ToolbarsManager = this.ToolbarsManager_Main;
            // 
            // _frm_FTPMain_Toolbars_Dock_Area_Top
            // 
            this._frm_FTPMain_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._frm_FTPMain_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._frm_FTPMain_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._frm_FTPMain_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._frm_FTPMain_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._frm_FTPMain_Toolbars_Dock_Area_Top.Name = "_frm_FTPMain_Toolbars_Dock_Area_Top";
            this._frm_FTPMain_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(765, 81);
            this._frm_FTPMain_Toolbars_Dock_Area_Top.ToolbarsManager = this.ToolbarsManager_Main;
            // 
            // _frm_FTPMain_Toolbars_Dock_Area_Bottom
            // 
            this._frm_FTPMain_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._frm_FTPMain_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._frm_FTPMain_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._frm_FTPMain_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._frm_FTPMain_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 578);
            this._frm_FTPMain_Toolbars_Dock_Area_Bottom.Name = "_frm_FTPMain_Toolbars_Dock_Area_Bottom";
            this._frm_FTPMain_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(765, 0);
            this._frm_FTPMain_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ToolbarsManager_Main;
            // 
            // DockManager_Main
            // 
            this.DockManager_Main.HostControl = this;
            this.DockManager_Main.BeforeToggleDockState += new Infragistics.Win.UltraWinDock.CancelablePaneEventHandler(this.DockManager_Main_BeforeToggleDockState);
            // 
            // _frm_FTPMainUnpinnedTabAreaLeft
            // 
            this._frm_FTPMainUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._frm_FTPMainUnpinnedTabAreaLeft.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._frm_FTPMainUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 81);
            this._frm_FTPMainUnpinnedTabAreaLeft.Name = "_frm_FTPMainUnpinnedTabAreaLeft";
            this._frm_FTPMainUnpinnedTabAreaLeft.Owner = this.DockManager_Main;
            this._frm_FTPMainUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 497);
            this._frm_FTPMainUnpinnedTabAreaLeft.TabIndex = 6;
            // 
            // _frm_FTPMainUnpinnedTabAreaRight
            // 
            this._frm_FTPMainUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._frm_FTPMainUnpinnedTabAreaRight.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._frm_FTPMainUnpinnedTabAreaRight.Location = new System.Drawing.Point(765, 81);
            this._frm_FTPMainUnpinnedTabAreaRight.Name = "_frm_FTPMainUnpinnedTabAreaRight";
            this._frm_FTPMainUnpinnedTabAreaRight.Owner = this.DockManager_Main;
            this._frm_FTPMainUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 497);
            this._frm_FTPMainUnpinnedTabAreaRight.TabIndex = 7;
            // 
            // _frm_FTPMainUnpinnedTabAreaTop
            // 
            this._frm_FTPMainUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._frm_FTPMainUnpinnedTabAreaTop.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._frm_FTPMainUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 81);
            this._frm_FTPMainUnpinnedTabAreaTop.Name = "_frm_FTPMainUnpinnedTabAreaTop";
            this._frm_FTPMainUnpinnedTabAreaTop.Owner = this.DockManager_Main;
            this._frm_FTPMainUnpinnedTabAreaTop.Size = new System.Drawing.Size(765, 0);
            this._frm_FTPMainUnpinnedTabAreaTop.TabIndex = 8;
            // 
            // _frm_FTPMainUnpinnedTabAreaBottom
            // 
            this._frm_FTPMainUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._frm_FTPMainUnpinnedTabAreaBottom.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._frm_FTPMainUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 578);
            this._frm_FTPMainUnpinnedTabAreaBottom.Name = "_frm_FTPMainUnpinnedTabAreaBottom";
            this._frm_FTPMainUnpinnedTabAreaBottom.Owner = this.DockManager_Main;
            this._frm_FTPMainUnpinnedTabAreaBottom.Size = new System.Drawing.Size(765, 0);
            this._frm_FTPMainUnpinnedTabAreaBottom.TabIndex = 9;
            // 
            // _frm_FTPMainAutoHideControl
            // 
            this._frm_FTPMainAutoHideControl.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._frm_FTPMainAutoHideControl.Location = new System.Drawing.Point(0, 0);
            this._frm_FTPMainAutoHideControl.Name = "_frm_FTPMainAutoHideControl";
            this._frm_FTPMainAutoHideControl.Owner = this.DockManager_Main;
            this._frm_FTPMainAutoHideControl.Size = new System.Drawing.Size(0, 0);
            this._frm_FTPMainAutoHideControl.TabIndex = 10;
            // 
            // Panel_LocalTree
            // 
            this.Panel_LocalTree.Controls.Add(this.Tree_Local);
            this.Panel_LocalTree.Controls.Add(this.NavigationBar_Local);
            this.Panel_LocalTree.Location = new System.Drawing.Point(38, 124);
            this.Panel_LocalTree.Name = "Panel_LocalTree";
            this.Panel_LocalTree.Size = new System.Drawing.Size(189, 127);
            this.Panel_LocalTree.TabIndex = 15;
            // 
            // Tree_Local
            // 
            this.Tree_Local.AutoScrollHorizontal = Infragistics.Win.DefaultableBoolean.False;
            this.Tree_Local.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tree_Local.Location = new System.Drawing.Point(0, 24);
            this.Tree_Local.Name = "Tree_Local";
            this.Tree_Local.Size = new System.Drawing.Size(189, 103);
            this.Tree_Local.TabIndex = 34;
            // 
            // NavigationBar_Local
            // 
            this.NavigationBar_Local.Dock = System.Windows.Forms.DockStyle.Top;
            this.NavigationBar_Local.Location = new System.Drawing.Point(0, 0);
            this.NavigationBar_Local.Name = "NavigationBar_Local";
            this.NavigationBar_Local.NonAutoSizeHeight = 24;
            this.NavigationBar_Local.Size = new System.Drawing.Size(189, 24);
            this.NavigationBar_Local.TabIndex = 33;
            this.NavigationBar_Local.Text = "ultraNavigationBar1";
            // 
            // TabControl_Log
            // 
            this.TabControl_Log.Controls.Add(this.ultraTabSharedControlsPage1);
            this.TabControl_Log.Controls.Add(this.TabPageControl_Grid);
            this.TabControl_Log.Controls.Add(this.TabPageControl_Log);
            this.TabControl_Log.Controls.Add(this.TabPageControl_imageHost);
            this.TabControl_Log.Location = new System.Drawing.Point(38, 389);
            this.TabControl_Log.Name = "TabControl_Log";
            this.TabControl_Log.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.TabControl_Log.Size = new System.Drawing.Size(377, 166);
            this.TabControl_Log.TabIndex = 38;
            this.TabControl_Log.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft;
            ultraTab1.TabPage = this.TabPageControl_Grid;
            ultraTab1.Text = "진행상황";
            ultraTab2.TabPage = this.TabPageControl_Log;
            ultraTab2.Text = "작업메시지";
            ultraTab3.TabPage = this.TabPageControl_imageHost;
            ultraTab3.Text = "호스팅 정보";
            this.TabControl_Log.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            this.TabControl_Log.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(373, 140);
            // 
            // timer_connectionKeep
            // 
            this.timer_connectionKeep.Tick += new System.EventHandler(this.timer_connectionKeep_Tick);
            // 
            // Panel_ServerTree
            // 
            this.Panel_ServerTree.Controls.Add(this.Tree_Server);
            this.Panel_ServerTree.Controls.Add(this.cbo_FtpHistory);
            this.Panel_ServerTree.Location = new System.Drawing.Point(248, 124);
            this.Panel_ServerTree.Name = "Panel_ServerTree";
            this.Panel_ServerTree.Size = new System.Drawing.Size(191, 127);
            this.Panel_ServerTree.TabIndex = 44;
            // 
            // Tree_Server
            // 
            this.Tree_Server.AutoScrollHorizontal = Infragistics.Win.DefaultableBoolean.False;
            this.Tree_Server.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tree_Server.HideSelection = false;
            this.Tree_Server.Location = new System.Drawing.Point(0, 21);
            this.Tree_Server.Name = "Tree_Server";
            this.Tree_Server.Size = new System.Drawing.Size(191, 106);
            this.Tree_Server.TabIndex = 47;
            // 
            // cbo_FtpHistory
            // 
            this.cbo_FtpHistory.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbo_FtpHistory.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cbo_FtpHistory.Location = new System.Drawing.Point(0, 0);
            this.cbo_FtpHistory.Name = "cbo_FtpHistory";
            this.cbo_FtpHistory.Size = new System.Drawing.Size(191, 21);
            this.cbo_FtpHistory.TabIndex = 46;
            // 
            // lsv_Local
            // 
            this.lsv_Local.Location = new System.Drawing.Point(38, 257);
            this.lsv_Local.Name = "lsv_Local";
            this.lsv_Local.Size = new System.Drawing.Size(186, 103);
            this.lsv_Local.TabIndex = 49;
            this.lsv_Local.UseCompatibleStateImageBehavior = false;
            // 
            // lsv_Server
            // 
            this.lsv_Server.Location = new System.Drawing.Point(248, 257);
            this.lsv_Server.Name = "lsv_Server";
            this.lsv_Server.Size = new System.Drawing.Size(186, 93);
            this.lsv_Server.TabIndex = 50;
            this.lsv_Server.UseCompatibleStateImageBehavior = false;
            // 
            // pan_Wait
            // 
            this.pan_Wait.BackColor = System.Drawing.Color.White;
            this.pan_Wait.Controls.Add(this.lbl_WatiMsg);
            this.pan_Wait.Controls.Add(this.label4);
            this.pan_Wait.Controls.Add(this.label3);
            this.pan_Wait.Controls.Add(this.label2);
            this.pan_Wait.Controls.Add(this.label1);
            this.pan_Wait.Controls.Add(this.ultraPictureBox1);
            this.pan_Wait.Location = new System.Drawing.Point(449, 238);
            this.pan_Wait.Name = "pan_Wait";
            this.pan_Wait.Size = new System.Drawing.Size(276, 95);
            this.pan_Wait.TabIndex = 55;
            this.pan_Wait.Visible = false;
            // 
            // lbl_WatiMsg
            // 
            this.lbl_WatiMsg.AutoSize = true;
            this.lbl_WatiMsg.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_WatiMsg.Location = new System.Drawing.Point(60, 45);
            this.lbl_WatiMsg.Name = "lbl_WatiMsg";
            this.lbl_WatiMsg.Size = new System.Drawing.Size(147, 12);
            this.lbl_WatiMsg.TabIndex = 5;
            this.lbl_WatiMsg.Text = "잠시만 기다려 주세요...";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.DimGray;
            this.label4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label4.Location = new System.Drawing.Point(3, 92);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(270, 3);
            this.label4.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.DimGray;
            this.label3.Dock = System.Windows.Forms.DockStyle.Right;
            this.label3.Location = new System.Drawing.Point(273, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(3, 72);
            this.label3.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.DimGray;
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Location = new System.Drawing.Point(0, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(3, 72);
            this.label2.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.DimGray;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(276, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "   PrireMex";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ultraPictureBox1
            // 
            this.ultraPictureBox1.BorderShadowColor = System.Drawing.Color.Empty;
            this.ultraPictureBox1.Image = ((object)(resources.GetObject("ultraPictureBox1.Image")));
            this.ultraPictureBox1.Location = new System.Drawing.Point(9, 35);
            this.ultraPictureBox1.Name = "ultraPictureBox1";
            this.ultraPictureBox1.Size = new System.Drawing.Size(41, 38);
            this.ultraPictureBox1.TabIndex = 0;
            // 
            // ToolbarsManager_Main
            // 
            this.ToolbarsManager_Main.DesignerFlags = 1;
            this.ToolbarsManager_Main.DockWithinContainer = this;
            this.ToolbarsManager_Main.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ToolbarsManager_Main.ImageListLarge = this.imageList_SubTool;
            this.ToolbarsManager_Main.OptionSets.Add(optionSet1);
            this.ToolbarsManager_Main.OptionSets.Add(optionSet2);
            this.ToolbarsManager_Main.OptionSets.Add(optionSet3);
            this.ToolbarsManager_Main.OptionSets.Add(optionSet4);
            this.ToolbarsManager_Main.ShowFullMenusDelay = 500;
            this.ToolbarsManager_Main.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 1;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            popupMenuTool1,
            popupMenuTool2,
            popupMenuTool3,
            buttonTool6});
            ultraToolbar1.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            ultraToolbar1.Settings.UseLargeImages = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Text = "Toolbar_Main";
            ultraToolbar2.DockedColumn = 0;
            ultraToolbar2.DockedRow = 0;
            ultraToolbar2.IsMainMenuBar = true;
            ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool4,
            popupMenuTool5,
            popupMenuTool6,
            popupMenuTool7,
            popupMenuTool8});
            ultraToolbar2.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar2.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar2.Text = "UltraToolbar_Menu";
            this.ToolbarsManager_Main.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1,
            ultraToolbar2});
            this.ToolbarsManager_Main.ToolbarSettings.CaptionPlacement = Infragistics.Win.TextPlacement.Right;
            this.ToolbarsManager_Main.ToolbarSettings.UseLargeImages = Infragistics.Win.DefaultableBoolean.True;
            appearance7.ForeColor = System.Drawing.Color.Black;
            appearance7.Image = "ftpicon_01.ico";
            buttonTool7.SharedProps.AppearancesLarge.Appearance = appearance7;
            buttonTool7.SharedProps.Caption = "사이트맵";
            buttonTool7.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance8.ForeColor = System.Drawing.Color.Black;
            appearance8.Image = "ftpicon_02.ico";
            buttonTool8.SharedProps.AppearancesLarge.Appearance = appearance8;
            buttonTool8.SharedProps.Caption = "접속하기";
            appearance9.ForeColor = System.Drawing.Color.Black;
            appearance9.Image = "ftpicon_03.ico";
            buttonTool9.SharedProps.AppearancesLarge.Appearance = appearance9;
            buttonTool9.SharedProps.Caption = "접속끊기";
            appearance10.ForeColor = System.Drawing.Color.Black;
            appearance10.Image = "ftpicon_04.ico";
            buttonTool10.SharedProps.AppearancesLarge.Appearance = appearance10;
            buttonTool10.SharedProps.Caption = "업로드";
            buttonTool10.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance11.ForeColor = System.Drawing.Color.Black;
            appearance11.Image = "ftpicon_05.ico";
            buttonTool11.SharedProps.AppearancesLarge.Appearance = appearance11;
            buttonTool11.SharedProps.Caption = "다운로드";
            buttonTool12.SharedProps.Caption = "FTP7";
            buttonTool12.SharedProps.Visible = false;
            stateButtonTool1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool1.OptionSetKey = "LocalViewStyle";
            stateButtonTool1.SharedProps.Caption = "수직 구성";
            stateButtonTool2.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool2.OptionSetKey = "LocalViewStyle";
            stateButtonTool2.SharedProps.Caption = "수평 구성";
            popupMenuTool9.SharedProps.Caption = "파일(&F)";
            buttonTool15.InstanceProps.IsFirstInGroup = true;
            popupMenuTool9.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool13,
            buttonTool14,
            buttonTool15,
            buttonTool16});
            popupMenuTool10.SharedProps.Caption = "편집(&E)";
            buttonTool20.InstanceProps.IsFirstInGroup = true;
            buttonTool23.InstanceProps.IsFirstInGroup = true;
            buttonTool26.InstanceProps.IsFirstInGroup = true;
            popupMenuTool10.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool17,
            buttonTool18,
            buttonTool19,
            buttonTool20,
            buttonTool21,
            buttonTool22,
            buttonTool23,
            buttonTool24,
            buttonTool25,
            buttonTool26});
            buttonTool27.SharedProps.Caption = "사이트맵(&M)";
            buttonTool28.SharedProps.Caption = "가온웨어 이미지 호스팅 접속(&X)";
            popupMenuTool11.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
            popupMenuTool11.Settings.SideStripText = "FTP 전송타입";
            appearance12.ForeColor = System.Drawing.Color.Black;
            appearance12.Image = "ftpicon_06.ico";
            popupMenuTool11.SharedProps.AppearancesLarge.Appearance = appearance12;
            popupMenuTool11.SharedProps.Caption = "전송타입";
            stateButtonTool3.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool4.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool5.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            popupMenuTool11.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool3,
            stateButtonTool4,
            stateButtonTool5});
            stateButtonTool6.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool6.OptionSetKey = "FileTransferType";
            appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
            stateButtonTool6.SharedProps.AppearancesSmall.Appearance = appearance13;
            stateButtonTool6.SharedProps.Caption = "아스키";
            stateButtonTool7.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool7.OptionSetKey = "FileTransferType";
            appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
            stateButtonTool7.SharedProps.AppearancesSmall.Appearance = appearance14;
            stateButtonTool7.SharedProps.Caption = "바이너리";
            popupMenuTool12.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
            appearance15.ForeColor = System.Drawing.Color.Black;
            appearance15.Image = "ftpicon_07.ico";
            popupMenuTool12.SharedProps.AppearancesLarge.Appearance = appearance15;
            popupMenuTool12.SharedProps.Caption = "화면구성";
            stateButtonTool8.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool9.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            popupMenuTool12.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool8,
            stateButtonTool9});
            popupMenuTool13.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
            appearance16.ForeColor = System.Drawing.Color.Black;
            appearance16.Image = "ftpicon_08.ico";
            popupMenuTool13.SharedProps.AppearancesLarge.Appearance = appearance16;
            popupMenuTool13.SharedProps.Caption = "화면보기";
            stateButtonTool10.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool11.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool12.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool13.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            popupMenuTool13.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool10,
            stateButtonTool11,
            stateButtonTool12,
            stateButtonTool13});
            popupMenuTool14.SharedProps.Caption = "기능(&T)";
            buttonTool32.InstanceProps.IsFirstInGroup = true;
            popupMenuTool14.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool29,
            buttonTool30,
            buttonTool31,
            buttonTool32});
            popupMenuTool15.SharedProps.Caption = "설정(&O)";
            popupMenuTool15.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool33});
            buttonTool34.SharedProps.Caption = "환경설정(&E)";
            stateButtonTool14.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool14.OptionSetKey = "FileTransferType";
            stateButtonTool14.SharedProps.Caption = "자동";
            popupMenuTool16.SharedProps.Caption = "도움말(&H)";
            buttonTool36.InstanceProps.IsFirstInGroup = true;
            popupMenuTool16.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool35,
            buttonTool36,
            buttonTool37});
            buttonTool38.SharedProps.Caption = "프로그램 설명(&A)";
            popupMenuTool17.SharedProps.Caption = "공통팝업";
            buttonTool42.InstanceProps.IsFirstInGroup = true;
            buttonTool46.InstanceProps.IsFirstInGroup = true;
            buttonTool49.InstanceProps.IsFirstInGroup = true;
            buttonTool50.InstanceProps.IsFirstInGroup = true;
            popupMenuTool17.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool39,
            buttonTool40,
            buttonTool41,
            buttonTool42,
            buttonTool43,
            buttonTool44,
            buttonTool45,
            buttonTool46,
            buttonTool47,
            buttonTool48,
            buttonTool49,
            buttonTool50});
            buttonTool51.SharedProps.Caption = "업로드";
            buttonTool52.SharedProps.Caption = "다운로드";
            buttonTool53.SharedProps.Caption = "새 폴더";
            buttonTool54.SharedProps.Caption = "이름 바꾸기";
            buttonTool55.SharedProps.Caption = "삭제하기";
            buttonTool56.SharedProps.Caption = "이동하기";
            buttonTool57.SharedProps.Caption = "권한설정";
            buttonTool58.SharedProps.Caption = "새로고침";
            popupMenuTool18.SharedProps.Caption = "전송취소";
            popupMenuTool18.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool59,
            buttonTool60});
            buttonTool61.SharedProps.Caption = "전송취소";
            buttonTool62.SharedProps.Caption = "모두취소";
            buttonTool63.SharedProps.Caption = "프로그램 종료(&X)";
            buttonTool63.SharedProps.Shortcut = System.Windows.Forms.Shortcut.AltF4;
            buttonTool64.SharedProps.Caption = "연결 끊기(&I)";
            buttonTool65.SharedProps.Caption = "새 폴더(&N)";
            buttonTool66.SharedProps.Caption = "이름 바꾸기(&M)";
            buttonTool67.SharedProps.Caption = "파일 삭제(&D)";
            buttonTool67.SharedProps.Shortcut = System.Windows.Forms.Shortcut.Del;
            buttonTool68.SharedProps.Caption = "복사(&C)";
            buttonTool68.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            buttonTool69.SharedProps.Caption = "잘라내기(&T)";
            buttonTool69.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            buttonTool70.SharedProps.Caption = "붙여넣기(&P)";
            buttonTool70.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            buttonTool71.SharedProps.Caption = "전체선택(&A)";
            buttonTool71.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            buttonTool72.SharedProps.Caption = "선택반전(&V)";
            buttonTool73.SharedProps.Caption = "선택해제(&U)";
            buttonTool74.SharedProps.Caption = "업로드(&U)";
            buttonTool75.SharedProps.Caption = "다운로드(&D)";
            buttonTool76.SharedProps.Caption = "이동(&M)";
            buttonTool77.SharedProps.Caption = "권한설정(&P)";
            buttonTool78.SharedProps.Caption = "복사하기";
            buttonTool79.SharedProps.Caption = "잘라내기";
            buttonTool80.SharedProps.Caption = "붙여넣기";
            stateButtonTool15.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool15.OptionSetKey = "ListViewStyle";
            stateButtonTool15.SharedProps.Caption = "리스트";
            stateButtonTool16.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool16.OptionSetKey = "ListViewStyle";
            stateButtonTool16.SharedProps.Caption = "아이콘";
            stateButtonTool17.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool17.OptionSetKey = "ListViewStyle";
            stateButtonTool17.SharedProps.Caption = "자세히";
            stateButtonTool18.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool18.OptionSetKey = "ListViewStyle";
            stateButtonTool18.SharedProps.Caption = "이미지 보기";
            buttonTool81.SharedProps.Caption = "새로고침(&R)";
            buttonTool81.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F5;
            buttonTool82.SharedProps.Caption = "태그 복사하기";
            buttonTool83.SharedProps.Caption = "가온웨어 가기(&E)";
            buttonTool84.SharedProps.Caption = "공식사이트 가기(&Z)";
            this.ToolbarsManager_Main.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11,
            buttonTool12,
            stateButtonTool1,
            stateButtonTool2,
            popupMenuTool9,
            popupMenuTool10,
            buttonTool27,
            buttonTool28,
            popupMenuTool11,
            stateButtonTool6,
            stateButtonTool7,
            popupMenuTool12,
            popupMenuTool13,
            popupMenuTool14,
            popupMenuTool15,
            buttonTool34,
            stateButtonTool14,
            popupMenuTool16,
            buttonTool38,
            popupMenuTool17,
            buttonTool51,
            buttonTool52,
            buttonTool53,
            buttonTool54,
            buttonTool55,
            buttonTool56,
            buttonTool57,
            buttonTool58,
            popupMenuTool18,
            buttonTool61,
            buttonTool62,
            buttonTool63,
            buttonTool64,
            buttonTool65,
            buttonTool66,
            buttonTool67,
            buttonTool68,
            buttonTool69,
            buttonTool70,
            buttonTool71,
            buttonTool72,
            buttonTool73,
            buttonTool74,
            buttonTool75,
            buttonTool76,
            buttonTool77,
            buttonTool78,
            buttonTool79,
            buttonTool80,
            stateButtonTool15,
            stateButtonTool16,
            stateButtonTool17,
            stateButtonTool18,
            buttonTool81,
            buttonTool82,
            buttonTool83,
            buttonTool84});
            this.ToolbarsManager_Main.UseLargeImagesOnToolbar = true;
            this.ToolbarsManager_Main.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ToolbarsManager_Main_ToolClick);
            // 
            // frm_FTPMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(765, 601);
            this.Controls.Add(this._frm_FTPMainAutoHideControl);
            this.Controls.Add(this.pan_Wait);
            this.Controls.Add(this.lsv_Server);
            this.Controls.Add(this.lsv_Local);
            this.Controls.Add(this.Panel_ServerTree);
            this.Controls.Add(this.Panel_LocalTree);
            this.Controls.Add(this.TabControl_Log);
            this.Controls.Add(this._frm_FTPMainUnpinnedTabAreaTop);
            this.Controls.Add(this._frm_FTPMainUnpinnedTabAreaBottom);
            this.Controls.Add(this._frm_FTPMainUnpinnedTabAreaLeft);
            this.Controls.Add(this._frm_FTPMainUnpinnedTabAreaRight);
            this.Controls.Add(this._frm_FTPMain_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._frm_FTPMain_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._frm_FTPMain_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._frm_FTPMain_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.StatusBar_Main);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frm_FTPMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frm_FTPMain_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frm_FTPMain_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_FTPMain_FormClosing);
            this.TabPageControl_Grid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lsv_transfer)).EndInit();
            this.TabPageControl_Log.ResumeLayout(false);
            this.TabPageControl_imageHost.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GroupBox_HostInfo)).EndInit();
            this.GroupBox_HostInfo.ResumeLayout(false);
            this.GroupBox_HostInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DockManager_Main)).EndInit();
            this.Panel_LocalTree.ResumeLayout(false);
            this.Panel_LocalTree.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Tree_Local)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavigationBar_Local)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl_Log)).EndInit();
            this.TabControl_Log.ResumeLayout(false);
            this.Panel_ServerTree.ResumeLayout(false);
            this.Panel_ServerTree.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Tree_Server)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FtpHistory)).EndInit();
            this.pan_Wait.ResumeLayout(false);
            this.pan_Wait.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarsManager_Main)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl TabPageControl_Grid;
        private Infragistics.Win.UltraWinListView.UltraListView lsv_transfer;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl TabPageControl_Log;
        private System.Windows.Forms.ListBox listBox_Msg;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl TabPageControl_imageHost;
        private Infragistics.Win.Misc.UltraGroupBox GroupBox_HostInfo;
        private Infragistics.Win.Misc.UltraLabel lbl_OverCost;
        private Infragistics.Win.Misc.UltraLabel lbl_OverTraffic;
        private Infragistics.Win.Misc.UltraLabel lbl_UseTraffic;
        private Infragistics.Win.Misc.UltraLabel lbl_UseHardDisk;
        private Infragistics.Win.Misc.UltraLabel lbl_RefreshTime;
        private Infragistics.Win.Misc.UltraButton cmd_RefreshHostInfo;
        private Infragistics.Win.Misc.UltraLabel lbl_EndDate;
        private Infragistics.Win.Misc.UltraLabel lbl_ServiceName;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ProgressBar_Traffic;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ProgressBar_Hard;
        private System.Windows.Forms.ImageList imageList_FTP;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar_Main;
        private System.Windows.Forms.ImageList imageList_QueueWork;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frm_FTPMain_Toolbars_Dock_Area_Left;
        private System.Windows.Forms.ImageList imageList_SubTool;
        private System.Windows.Forms.ImageList imageList_MainToolbar;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frm_FTPMain_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frm_FTPMain_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frm_FTPMain_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinDock.UltraDockManager DockManager_Main;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _frm_FTPMainUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _frm_FTPMainUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _frm_FTPMainUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _frm_FTPMainUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.AutoHideControl _frm_FTPMainAutoHideControl;
        private System.Windows.Forms.Panel Panel_LocalTree;
        private Infragistics.Win.UltraWinTree.UltraTree Tree_Local;
        private Infragistics.Win.Misc.UltraNavigationBar NavigationBar_Local;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl TabControl_Log;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private System.Windows.Forms.Timer timer_connectionKeep;
        private System.Windows.Forms.Panel Panel_ServerTree;
        private Infragistics.Win.UltraWinTree.UltraTree Tree_Server;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbo_FtpHistory;
        private Infragistics.Win.AppStyling.Runtime.AppStylistRuntime appStylistRuntime1;
        private System.Windows.Forms.ListView lsv_Local;
        private System.Windows.Forms.ListView lsv_Server;
        private System.Windows.Forms.Panel pan_Wait;
        private System.Windows.Forms.Label lbl_WatiMsg;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox ultraPictureBox1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager_Main;
    }
}
