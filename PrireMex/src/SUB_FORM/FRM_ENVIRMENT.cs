/*
 * Shows the program's environment settings in a two-tab dialog and writes the edited values back
 * to the shared USER_API.EnvironmentConfig.Instance. On load, _SetEnvirmentValue turns each config
 * value into a checkbox state, option index or combo index. The OK button runs
 * _SetEnvirmentConfig, which reverses each mapping, assigns the values to the same instance and
 * calls SaveEnvirmentConfig. Both methods depend on the item order fixed in the designer file, so
 * any change to a combo or option list must be made on both sides of each mapping. The Add and
 * Remove buttons edit the extension list in memory; nothing is written until OK is pressed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace SUB_FORM
{
    public partial class frm_Envirment : Form
    {
        /// <summary>
        /// Supplies the localized strings used here: the window title and the title of the
        /// extension input dialog.
        /// </summary>
        System.Resources.ResourceManager m_Resource = new System.Resources.ResourceManager("PrireMex.Resource.Resource", System.Reflection.Assembly.GetExecutingAssembly());

        #region Initialize
        public frm_Envirment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once when the form loads: it sets the caption, lets the Esc key trigger cmd_Cancel,
        /// and then fills every control from the stored config.
        /// </summary>
        private void Envirment_Form_Load(object sender, EventArgs e)
        {
            this.Text = m_Resource.GetString("APP_TITLE");

            // button
            this.CancelButton = cmd_Cancel;

            _SetEnvirmentValue();
        }
        #endregion

        #region Function
        private void _SetEnvirmentValue()
        {
            USER_API.EnvironmentConfig cfg_evh = USER_API.EnvironmentConfig.Instance;
            this.chk_deleteType.Checked = cfg_evh.FileDeleteSendRecycleBin;         //파일 삭제시 휴지통으로 보낸다
            this.chk_ShowHiddenFile.Checked = cfg_evh.HiddenFileShow;               //숨김 파일을 보여 준다
            this.chk_SiteMapShow.Checked = cfg_evh.FirstShowSiteMap;                //처음 실행시 사이트맵을 보여 준다
            this.chk_writeLog.Checked = cfg_evh.WriteLog;                          //로그파일 기록

            // Only 7, 14 and 21 map to combo items 0, 1 and 2; any other stored value leaves the
            // combo unselected.
            if (cfg_evh.SaveThumbNailPeriod == 7)
            {
                this.cbo_ThumbnailPeriod.SelectedIndex = 0;
            }
            else if (cfg_evh.SaveThumbNailPeriod == 14)
            {
                this.cbo_ThumbnailPeriod.SelectedIndex = 1;
            }
            else if(cfg_evh.SaveThumbNailPeriod == 21)
            {
                this.cbo_ThumbnailPeriod.SelectedIndex = 2;
            }

            // Any layout value other than LAYOUT_VERTICAL is shown as the horizontal option.
            if (cfg_evh.UiLayout == USER_API.FTPUILAYOUT.LAYOUT_VERTICAL)
            {
                this.opt_uilayout.CheckedIndex = 0;
            }
            else
            {
                this.opt_uilayout.CheckedIndex = 1;
            }

            if (cfg_evh.FtpTransMode == USER_API.FTPTRANSFERMODE.FTP_ASCII_MODE)
            {
                this.opt_TransferMode.CheckedIndex = 0;
            }
            else if (cfg_evh.FtpTransMode == USER_API.FTPTRANSFERMODE.FTP_BINARY_MODE)
            {
                this.opt_TransferMode.CheckedIndex = 1;
            }
            else if (cfg_evh.FtpTransMode == USER_API.FTPTRANSFERMODE.FTP_AUTO_MODE)
            {
                this.opt_TransferMode.CheckedIndex = 2;
            }

            this.listBox_Ascii.Items.Clear();
            // The stored list is one string joined with '/', for example ".TXT/.HTML", which
            // becomes two list items.
            String[] sItem = cfg_evh.AsciiList.Split('/');
            for (int i = 0; i < sItem.Length; i++)
            {
                this.listBox_Ascii.Items.Add(sItem[i]);
            }

            // A value of zero or less means keep-alive is off. A positive value other than 120,
            // 180 or 240 checks the box but leaves the interval unselected.
            if (cfg_evh.KeepConnectionTime > 0)
            {
                this.chk_UseKeepConnection.Checked = true;
                if (cfg_evh.KeepConnectionTime == 120)
                {
                    this.cbo_KeepTime.SelectedIndex = 0;
                }
                else if (cfg_evh.KeepConnectionTime == 180)
                {
                    this.cbo_KeepTime.SelectedIndex = 1;
                }
                else if (cfg_evh.KeepConnectionTime == 240)
                {
                    this.cbo_KeepTime.SelectedIndex = 2;
                }
            }
            else
            {
                this.chk_UseKeepConnection.Checked = false;
                this.cbo_KeepTime.SelectedIndex = -1;
            }

            // A session count of 0 stands for single-session mode. Otherwise the combo index is
            // count minus one, so 3 gives index 2.
            if (cfg_evh.SessionCount == 0)
            {
                this.chk_SingleMode.Checked = true;
                this.cbo_SessionCount.Enabled = false;
                this.cbo_SessionCount.SelectedIndex = -1;
            }
            else
            {
                this.chk_SingleMode.Checked = false;
                this.cbo_SessionCount.Enabled = true;
                this.cbo_SessionCount.SelectedIndex = (cfg_evh.SessionCount - 1);
            }

            // Retry counts 1–5 are stored directly and sit at combo index value minus one.
            this.cbo_ReTryConnection.SelectedIndex = cfg_evh.RetryConnection - 1;
            this.cbo_ReTryTransfer.SelectedIndex = cfg_evh.RetryTransfer - 1;
            // The numeric value of OverlapMode is used as the combo index, so the enum order must
            // match the four items in the designer list.
            this.cbo_ExistsFileWork.SelectedIndex = (int)cfg_evh.OverlapMode;

            this.txt_AnonymousPass.Text = cfg_evh.AnonymousPass;
        }

        private void cmd_Add_Click(object sender, EventArgs e)
        {

            frm_CommonInput fs = new frm_CommonInput();
            // Adds one extension to the list. The input is normalized by removing every '/' and
            // '.', converting to upper case and prefixing a single dot. For example, "txt" and
            // ".Txt" both become ".TXT".
            fs.SetTitle(m_Resource.GetString("UI_TITLE_ASCII_FORM"), EDITBOXTYPE.NORMAL_EDIT);
            if (fs.ShowDialog() == DialogResult.OK)
            {
                string strInputValue = fs.GetInputValue();
                strInputValue = strInputValue.Replace("/", "");
                strInputValue = strInputValue.Replace(".", "");
                strInputValue = strInputValue.ToUpper();
                strInputValue = "." + strInputValue;

                // Because every entry is normalized first, this exact-match check is enough to
                // block duplicates.
                if (this.listBox_Ascii.Items.IndexOf(strInputValue) == -1)
                {
                    this.listBox_Ascii.Items.Add(strInputValue);
                }
            }
        }

        private void cmd_Remove_Click(object sender, EventArgs e)
        {
            // Does nothing when no item is selected.
            if (this.listBox_Ascii.SelectedIndex == -1)
            {
                return;
            }
            this.listBox_Ascii.Items.RemoveAt(this.listBox_Ascii.SelectedIndex);
        }

        private void cmd_OK_Click(object sender, EventArgs e)
        {
            _SetEnvirmentConfig();
            this.DialogResult = DialogResult.OK;
        }

        private void _SetEnvirmentConfig()
        {
            USER_API.EnvironmentConfig cfg_evh = USER_API.EnvironmentConfig.Instance;
            cfg_evh.FileDeleteSendRecycleBin = this.chk_deleteType.Checked;                   //파일 삭제시 휴지통으로 보낸다
            cfg_evh.HiddenFileShow = this.chk_ShowHiddenFile.Checked;                         //숨김 파일을 보여 준다
            cfg_evh.FirstShowSiteMap = this.chk_SiteMapShow.Checked;                          //처음 실행시 사이트맵을 보여 준다
            cfg_evh.WriteLog = this.chk_writeLog.Checked;                                    //로그 파일 기록
            int[] iThumbnailPeriod = { 7, 14, 21 };                                      //썸네일 보관 주기는 배열을 이용_
            // SelectedIndex must be 0–2 here; it picks 7, 14 or 21 days from the array.
            cfg_evh.SaveThumbNailPeriod = iThumbnailPeriod[this.cbo_ThumbnailPeriod.SelectedIndex];

            if (this.opt_uilayout.CheckedIndex == 0)
            {
                cfg_evh.UiLayout = USER_API.FTPUILAYOUT.LAYOUT_VERTICAL;
            }
            else
            {
                cfg_evh.UiLayout = USER_API.FTPUILAYOUT.LAYOUT_HORIZONTAL;
            }

            // Converts the option index straight into the enum, so option order 0, 1, 2 must match
            // the enum's numeric values. The load code maps the modes the same way.
            cfg_evh.FtpTransMode = (USER_API.FTPTRANSFERMODE)Enum.ToObject(typeof(USER_API.FTPTRANSFERMODE), this.opt_TransferMode.CheckedIndex);

            string sAsciiList = "";
            // Joins the items with '/' and no separator at either end, which is the same format
            // the load code splits on.
            for (int i = 0; i < this.listBox_Ascii.Items.Count; i++)
            {
                if (sAsciiList == "")
                {
                    sAsciiList = this.listBox_Ascii.Items[i].ToString();
                }
                else
                {
                    sAsciiList = sAsciiList + "/" + this.listBox_Ascii.Items[i].ToString();
                }
            }
            cfg_evh.AsciiList = sAsciiList;

            //접속 유지
            if (this.chk_UseKeepConnection.Checked)
            {
                int[] iKeepConnectionTime = { 120, 180, 240 };                                    //접속유지시간은 배열을 이용_
                // Index 0, 1 or 2 gives 120, 180 or 240 seconds. When the box is unchecked, -1 is
                // stored, and the load code reads any value of zero or less as off.
                cfg_evh.KeepConnectionTime = iKeepConnectionTime[this.cbo_KeepTime.SelectedIndex];
            }
            else
            {
                cfg_evh.KeepConnectionTime = -1;
            }

            //전송 모드 옵션
            if (this.chk_SingleMode.Checked)
            {
                cfg_evh.SessionCount = 0;
            }
            else
            {
                // Reverses the load mapping, so index 2 is stored as 3 sessions.
                cfg_evh.SessionCount = this.cbo_SessionCount.SelectedIndex + 1;
            }

            cfg_evh.RetryConnection = this.cbo_ReTryConnection.SelectedIndex + 1;
            cfg_evh.RetryTransfer = this.cbo_ReTryTransfer.SelectedIndex + 1;

            cfg_evh.OverlapMode = (USER_API.OVERLAPMODE)Enum.ToObject(typeof(USER_API.OVERLAPMODE), this.cbo_ExistsFileWork.SelectedIndex);

            //익명 시
            cfg_evh.AnonymousPass = this.txt_AnonymousPass.Text;

            // All values are assigned to the shared instance before the save call, so a partial
            // set is never saved from here.
            cfg_evh.SaveEnvirmentConfig();

        }

        private void cmd_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void chk_SingleMode_AfterCheckStateChanged(object sender, EventArgs e)
        {
            // In single mode the session combo is disabled. When it is enabled again with no
            // selection, it defaults to index 0 (one session), so the save code always has a valid
            // index.
            cbo_SessionCount.Enabled = !chk_SingleMode.Checked;
            if (cbo_SessionCount.Enabled && cbo_SessionCount.SelectedIndex == -1) cbo_SessionCount.SelectedIndex = 0;
        }

        private void chk_SiteMapShow_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chk_UseKeepConnection_CheckedChanged(object sender, EventArgs e)
        {
            // Checking keep-alive with no interval chosen selects the first item, 120 seconds, so
            // the save code can look up a valid array index.
            if (chk_UseKeepConnection.Checked && cbo_KeepTime.SelectedIndex == -1) cbo_KeepTime.SelectedIndex = 0;
        }
        #endregion

    }
}
