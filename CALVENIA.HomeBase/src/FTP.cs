/*
 * Fetches files from a fixed FTP server and compares a version string read from one of them
 * against a caller's version. Download stores the file's text up to its first zero byte in
 * ProgVersion, and LatestSW reads that field, so Download must return true before LatestSW is
 * called.
 */
using System;
using System.Net;
using System.IO;

namespace CALVENIA.HomeBase
{
	/// <summary>
	/// Summary description for FTP.
	/// </summary>
	public class FTP
	{
		/// <summary>
		/// FTP server to be used
		/// </summary>
		public string ftpServerIP="203.0.113.22";
		/// <summary>
		/// Public FTP user name
		/// </summary>
		public string ftpUserID = "<FTP_USER>";
		public string ftpPassword = "<FTP_PASSWORD>";
		string ProgVersion= "";

		public void DownloadFile()
		{
			FtpWebRequest  reqFTP;
			
			try
			{
				reqFTP = (FtpWebRequest)FtpWebRequest.Create(new Uri("ftp://203.0.113.22/version.txt"));
				reqFTP.Method = WebRequestMethods.Ftp.DownloadFile;
								
				reqFTP.Credentials = new NetworkCredential ("<FTP_USER>","<FTP_PASSWORD>");
		
				FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
				Stream responseStream = response.GetResponseStream();
		
				StreamReader readStream = new StreamReader (responseStream);
				readStream.Close();
    
				response.Close();
				
			}
			catch 
			{
				//Exception
			}
		}

		public bool Download(string file)
		{
			try
			{
					
				Uri serverUri = new Uri("ftp://" + ftpServerIP + "/" + file);
				if (serverUri.Scheme != Uri.UriSchemeFtp)
				{
					return (false);
				}

				FtpWebRequest reqFTP= (FtpWebRequest) FtpWebRequest.Create (
					new Uri ("ftp://" + ftpServerIP + "/" + file) );
				// registered
				reqFTP.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
				reqFTP.KeepAlive = false;
				reqFTP.Method = WebRequestMethods.Ftp.DownloadFile;
				reqFTP.UseBinary = true;
				reqFTP.Proxy = null;
				// Active mode, no proxy and a 2000 ms timeout, so an unreachable server fails
				// quickly through the WebException handler as false.
				reqFTP.UsePassive = false;
				reqFTP.Timeout = 2000;

				FtpWebResponse response = (FtpWebResponse) reqFTP.GetResponse();
				Stream stream = response.GetResponseStream();
				int bufferSize = 2048;
				byte[] buffer = new byte[bufferSize];
				int readCount = stream.Read(buffer, 0, bufferSize);
				while (readCount > 0)
				{
					readCount = stream.Read(buffer, 0, bufferSize);
				}
				
				ProgVersion = "";
				bool bExit = false;
				int count = 0;

				// Appends each byte as a character, including the terminating zero itself; if the
				// buffer holds no zero byte, indexing past 2048 throws and Download returns false.
				while (bExit !=true)
				{
					ProgVersion +=Convert.ToChar(buffer[count]).ToString();
					if (Convert.ToChar(buffer[count]) == 0)
					{
						bExit = true;
					}
					count++;
				}
			// close the connection
				response.Close();
			}
			catch(WebException webEx)
			{
				string ss = webEx.Message;
				return false; //download faild!
				
			}
			catch(Exception ex)
            {
				string ss = ex.Message;
				return false;
			}

			return true;
		}
		/// <summary>
		/// Compares ordinal character values position by position and returns at the first
		/// difference: true if the caller's character is higher, and true if every compared
		/// character matches; for example "1.2" against "1.3\0" gives false at '2' &lt; '3'.
		/// </summary>
		public bool LatestSW(string version)
		{ 
			int count =0;
            foreach (char c in version)
			{
				if (c < ProgVersion[count])
				{
					return false;
				}
				if (c > ProgVersion[count])
				{
					return true;
				}

				count++;
			}

			return true;
		}
	}
}
