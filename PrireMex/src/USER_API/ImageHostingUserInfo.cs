/*
 * Keeps one shared set of image-hosting account data. CertUser checks the login over HTTP, stores
 * the credentials, fetches space usage and stamps the refresh time. RefreshHostInfo repeats this
 * with the stored credentials, so it needs an earlier successful CertUser. Both return false on
 * failure and keep the message in m_errorMsg.
 */
using System;

namespace USER_API
{
	class ImageHostingUserInfo
	{
		private static ImageHostingUserInfo		m_instance;

		private readonly string		HTTP_SUCC_MSG		= "SUCC";
		private readonly string		HTTP_FAIL_MSG		= "FAIL";

		private string				m_productType		= string.Empty;

		private string				m_startDate			= string.Empty;
		private string				m_endDate			= string.Empty;	
		private string				m_refreshDate		= string.Empty;		

		private string				m_errorMsg			= string.Empty;

		private string				m_userId			= string.Empty;
		private string				m_userPass			= string.Empty;

		private string				m_loginError		= string.Empty;

		private long				m_receiveSpace;
		private long				m_usedSpace;

		private int					m_receiveTraffic;
		private int					m_usedTraffic;
		private int					m_overTrafficCost;
		
		public string ProductType
		{
			get
			{
				return m_productType;
			}
			set
			{
				m_productType = value;
			}
		}

		public string StartDate
		{
			get
			{
				return m_startDate;
			}
			set
			{
				m_startDate = value;
			}
		}

		public string EndDate
		{
			get
			{
				return m_endDate;
			}
			set
			{
				m_endDate = value;
			}
		}

		public long ReceiveSpace
		{
			get
			{
				return m_receiveSpace;
			}
			set
			{
				m_receiveSpace = value;
			}
		}

		public long UsedSpace
		{
			get
			{
				return m_usedSpace;
			}
			set
			{
				m_usedSpace = value;
			}
		}

		public int ReceiveTraffic
		{
			get
			{
				return m_receiveTraffic;
			}
			set
			{
				m_receiveTraffic = value;
			}
		}

		public int UsedTraffic
		{
			get
			{
				return m_usedTraffic;
			}
			set
			{
				m_usedTraffic = value;
			}
		}

		public int OverTrafficCost
		{
			get
			{
				return m_overTrafficCost;
			}
			set
			{
				m_overTrafficCost = value;
			}
		}

		public string RefreshTime
		{
			get
			{
				return m_refreshDate;
			}
		}

		public string LoginError
		{
			get
			{
				return m_loginError;
			}
		}

		public static ImageHostingUserInfo Instance
		{
			get
			{
				if(m_instance == null)
				{
					m_instance = new ImageHostingUserInfo();
				}

				return m_instance;
			}
		}

		public bool	CertUser(string userId, string userPass)
		{
			try
			{
				if(!_CheckUser(userId, userPass))
				{
					throw new Exception("인증에 실패 했습니다");
				}

				// Credentials are kept only after the check passes, for later RefreshHostInfo
				// calls.
				m_userId = userId;
				m_userPass = userPass;

				// _GetHostingInfo swallows its own failures, so the result stays true even if the
				// space data could not be read.
				_GetHostingInfo();

				m_refreshDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

				return true;
			}

			catch(Exception e)
			{
				m_errorMsg = e.Message;

				return false;
			}
		}

		public bool RefreshHostInfo()
		{
			try
			{
				if(!_CheckUser(m_userId, m_userPass))
				{
					throw new Exception("인증에 실패 했습니다");
				}

				_GetHostingInfo();

				m_refreshDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

				return true;
			}
			catch(Exception e)
			{
				m_errorMsg = e.Message;

				return false;
			}
		}

		/// <summary>
		/// 서버에 인증을 합니다
		/// </summary>
		private bool _CheckUser(string userId, string userPass)
		{
			try
			{
				HttpCaller httpCaller = new HttpCaller();
				// Both values are escaped with Uri.EscapeDataString so that reserved characters
				// survive the query string.
				string url = String.Format("http://hosting.shop.example/php/login/login2.php?mb_id={0}&mb_pwd={1}", Uri.EscapeDataString(userId), Uri.EscapeDataString(userPass));
                string result = httpCaller.HttpGet(url);
				// The reply is split on '@'. Field 0 must be SUCC; otherwise field 1 is the error
				// kept in LoginError. On success, fields 1 to 6 are product type, end date, start
				// date, received traffic, used traffic and over-traffic cost. So
				// "SUCC@A@e@s@100@20@0" gives ProductType A, EndDate e, StartDate s,
				// ReceiveTraffic 100 and UsedTraffic 20.
				string[] resultLineArray = result.Split('@');

                if (resultLineArray[0] != HTTP_SUCC_MSG)
				{
					m_loginError = resultLineArray[1];
					return false;
				}

				m_productType		= resultLineArray[1];

                m_endDate = resultLineArray[2]; 
                m_startDate = resultLineArray[3];

				m_receiveTraffic	= Int32.Parse(resultLineArray[4]);
				m_usedTraffic		= Int32.Parse(resultLineArray[5]);
				m_overTrafficCost	= Int32.Parse(resultLineArray[6]);

				return true;
			}
			catch(Exception e)
			{
				// Too few fields or a non-numeric traffic value lands here; fields assigned before
				// the failure keep their new values.
				m_errorMsg = e.Message;
				return false;
			}
		}

		/// <summary>
		/// 이미지 호스팅된 서버로 부터 용량에 대한 정보를 가져옵니다
		/// </summary>
		private void	_GetHostingInfo()
		{
			// Any failure is swallowed, so a value not yet parsed keeps its earlier content.
			try
			{
				HttpCaller httpCaller = new HttpCaller();

				string url = string.Empty;
				string resultData = string.Empty;

				//받은 용량정보를 가져옴
				url = String.Format("http://{0}.img.hosting.example/awstats/usrquota.php?user={1}", m_userId, m_userId);
				resultData = httpCaller.HttpGet(url);

				// An empty reply is stored as -1.
				if(resultData == "")
				{
					resultData = "-1";
				}

				m_receiveSpace = Int64.Parse(resultData);

				//상용용량 정보를 가져옴
				url = String.Format("http://{0}.img.hosting.example/awstats/du.php?user={1}", m_userId, m_userId);

				resultData = httpCaller.HttpGet(url);
				// Tabs are removed and the text before the first '/' is parsed, so "1234\t/x"
				// gives 1234.
				resultData = resultData.Replace("\t", "");

				string[] resultDataArray = resultData.Split('/');

				if(resultDataArray.Length > 0)
				{
					m_usedSpace = Int64.Parse(resultDataArray[0]);
				}
				else
				{
					m_usedSpace = -1;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Multiplies by 1048576, which is 1024 × 1024, so 5 becomes 5242880.
		/// </summary>
		public long GetByteFromMByte(long mbyte)
		{
			return mbyte*1048576;
		}
	}
}
