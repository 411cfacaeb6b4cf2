using System;
using Infragistics.Win.UltraWinListView;
using Dart.PowerTCP.Ftp;
using USER_API;

namespace UI_API
{
    class UpdateTransferState
    {

        /// <summary>
        /// 전송시작시 상태 아이콘을 전송상태로 바꾸어준다
        /// </summary>
        /// <param name="fileKey"></param>
        public static void SetStartTransfer(UltraListView sender, string fileKey, TRANSFERMODE tsMode, string sessionId)
        {

            if (sender != null)
            {
                // Queue items are looked up by key; an unknown key leaves the list unchanged.
                int idx = sender.Items.IndexOf(fileKey);
                if (idx != -1)
                {
                    // Image index 1 marks a download and index 2 every other mode.
                    if (tsMode == TRANSFERMODE.FILE_DOWNLOAD)
                    {
                        sender.Items[idx].Appearance.Image = 1;
                    }
                    else
                    {
                        sender.Items[idx].Appearance.Image = 2;
                    }

                    sender.Items[idx].SubItems[QUEUELISTHEADER.FILE_STATUS.ToString()].Value = "전송중";
                    sender.Items[idx].SubItems[QUEUELISTHEADER.FTP_SESSIONID.ToString()].Value = sessionId;
                }
            }
        }

        /// <summary>
        /// 전송상태 정보 업데이트
        /// </summary>
        /// <param name="e"></param>
        public static void UpdateTrasferInfo(UltraListView sender, FtpProgressEventArgs e, string ftpSession, TRANSFERMODE tsMode)
        {
            try
            {
                //전송 진행중이 아니면 리턴
                if (e.Status != FtpFileStatus.Progress) return;

                //파일명으로 해당열을 찾아 지점한다
                string fileName = e.FileName;
                // The FTP file name must equal the queue item key, or the row is not found and
                // nothing updates.
                int idx = sender.Items.IndexOf(fileName);

                //지정한 위치에 현재 진행상태의 지정한다
                if (idx != -1)
                {
                    //경과율
                    sender.Items[idx].SubItems[QUEUELISTHEADER.FILE_PROGRESS.ToString()].Value = CommonFunc.GetPercentage(e.Position, e.Length);

                    //전송상태
                    sender.Items[idx].SubItems[QUEUELISTHEADER.TRANSFER_STATE.ToString()].Value = TRANSFERSTATE.TRANSFER_START.ToString();

                    //전송속도
                    sender.Items[idx].SubItems[QUEUELISTHEADER.SEND_SPEED.ToString()].Value = CommonFunc.GetTransferRate(e.TransferRate);

                    //전송에 사용될 FTP세션
                    sender.Items[idx].SubItems[QUEUELISTHEADER.FTP_SESSIONID.ToString()].Value = ftpSession;

                    // Forces a repaint so progress and speed show during the transfer.
                    sender.Refresh();
                }

            }
            catch { }

        }
        /// <summary>
        /// 전송완료 이벤트 : 파일명으로 해당열을 찾아 지점한후 리스트에서 삭제한다.
        /// </summary>
        /// <param name="fileKey"></param>
        public static void TransferComplete(UltraListView sender, string fileKey, string ftpSession)
        {
            try
            {
                int idx = sender.Items.IndexOf(fileKey);
               
                //해당열이 전송열에 존재한다면 리스트에서 삭제한다.
                if (idx != -1)
                {
                    //멀티 스레드로부터 보호되며 컬렉션 내의 요소를 복사하는 데 사용되는 개체입니다. 
                    //이 속성은 컬렉션이 동기화되지 않는 경우 컬렉션을 현재 인스턴스로 반환합니다.
                    lock (sender.Items.SyncRoot)
                    {
                        sender.Items.RemoveAt(idx);
                    }
                }

            }
            catch { }
        }

        /// <summary>
        /// 전송오류 이벤트 : 파일명으로 해당열을 찾아 지점한후 리스트에서 삭제한다.
        /// </summary>
        /// <param name="fileKey"></param>
        public static void TransferError(UltraListView sender, string fileKey, string ftpSession)
        {
            try
            {
                int idx = sender.Items.IndexOf(fileKey);

                //해당열이 전송열에 존재한다면 리스트에서 삭제한다.
                if (idx != -1)
                {
                    //멀티 스레드로부터 보호되며 컬렉션 내의 요소를 복사하는 데 사용되는 개체입니다. 
                    //이 속성은 컬렉션이 동기화되지 않는 경우 컬렉션을 현재 인스턴스로 반환합니다.
                    lock (sender.Items.SyncRoot)
                    {
                        sender.Items.RemoveAt(idx);
                    }
                }

            }
            catch { }
        }

    }
}
