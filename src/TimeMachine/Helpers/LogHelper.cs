/*
 * Sends log data to an FTP server: it creates a directory, uploads a local log file whole, or
 * appends text lines or raw bytes to a remote file. Every request uses passive binary mode with
 * the caller's credentials. Both append methods fall back to uploading the local file of the same
 * name when anything in the append throws.
 */
using System;
using System.Collections.Generic;
using System.Net;

using System.IO;
using TimeMachineHelper;

namespace TimeMachine.Helpers
 { 
    public class LogHelper
    {
        /// <summary>
        /// A WebException is written to the console and not rethrown; other exceptions reach the
        /// caller.
        /// </summary>
        public static void CreateDir(string ftpAddress, string username, string password, string dirname)
        {
            FtpWebRequest reqFTP = (FtpWebRequest)FtpWebRequest.Create(ftpAddress + "/" + dirname);
            reqFTP.Method = WebRequestMethods.Ftp.MakeDirectory;
            reqFTP.Credentials = new NetworkCredential(username, password);
            reqFTP.UsePassive = true;
            reqFTP.UseBinary = true;
            reqFTP.KeepAlive = false;
            try
            {
                FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
                Console.WriteLine("Create Dir Complete, status {0}", response.StatusDescription);
                response.Close();
            }
            catch (WebException ex)
            {
                Console.WriteLine("Directory not created: {0}", ex.Message);
            }
        }


        /// <summary>
        /// Reads the file from Constants.LogFilePath into memory and stores it in custFolder under
        /// its file name alone. Errors from the read or the transfer are not caught here.
        /// </summary>
        public static void UploadFile(string ftpAddress, string username, string password, string fileName, string custFolder)
        {
            string filePath = Path.Combine(Constants.LogFilePath, fileName);
            FtpWebRequest reqFTP = (FtpWebRequest)FtpWebRequest.Create(ftpAddress + "/" + custFolder + "/" + Path.GetFileName(filePath));
            reqFTP.Method = WebRequestMethods.Ftp.UploadFile;
            reqFTP.Credentials = new NetworkCredential(username, password);
            reqFTP.UsePassive = true;
            reqFTP.UseBinary = true;
            reqFTP.KeepAlive = false;
            byte[] buffer;
            using (FileStream stream = File.OpenRead(filePath))
            {
                buffer = new byte[stream.Length];
                stream.Read(buffer, 0, buffer.Length);
            }
            using (System.IO.Stream reqStream = reqFTP.GetRequestStream())
            {
                reqStream.Write(buffer, 0, buffer.Length);
            }
            FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
            response.Close();
        }

        /// <summary>
        /// Each string becomes one line. The writer is disposed before GetResponse because
        /// disposing it closes the request stream and ends the upload. On any exception the local
        /// file named filePathName is uploaded instead of the lines, and errors from that fallback
        /// reach the caller.
        /// </summary>
        public static void AppendFile(string ftpAddress, string username, string password, string filePathName, List<String> logs, string custFolder)
        {
            try
            {
                FtpWebRequest reqFTP = (FtpWebRequest)FtpWebRequest.Create(ftpAddress + "/" + custFolder + "/" + filePathName);
                reqFTP.Method = WebRequestMethods.Ftp.AppendFile;
                reqFTP.Credentials = new NetworkCredential(username, password);
                reqFTP.UsePassive = true;
                reqFTP.UseBinary = true;
                // KeepAlive leaves the control connection open for reuse, unlike the other
                // methods.
                reqFTP.KeepAlive = true;
                var requestStream = reqFTP.GetRequestStream();
                StreamWriter sw = new StreamWriter(requestStream);

                foreach (var item in logs)
                {
                    sw.WriteLine(item);
                }
                sw.Dispose();
                sw.Close();

                FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
                response.Close();
            }
            catch
            {
                UploadFile(ftpAddress, username, password, filePathName, custFolder);
            }
        }
        /// <summary>
        /// Same flow as the list overload, but BinaryWriter.Write(byte) writes each byte unchanged,
        /// with no length prefix or separator.
        /// </summary>
        public static void AppendFile(string ftpAddress, string username, string password, string filePathName, byte[] logs, string custFolder)
        {
            try
            {
                FtpWebRequest reqFTP = (FtpWebRequest)FtpWebRequest.Create(ftpAddress + "/" + custFolder + "/" + filePathName);
                reqFTP.Method = WebRequestMethods.Ftp.AppendFile;
                reqFTP.Credentials = new NetworkCredential(username, password);
                reqFTP.UsePassive = true;
                reqFTP.UseBinary = true;
                reqFTP.KeepAlive = true;
                var requestStream = reqFTP.GetRequestStream();
                BinaryWriter sw = new BinaryWriter(requestStream);

                foreach (var item in logs)
                {
                    sw.Write(item);
                }

                // Closing the writer closes the request stream, which has to happen before
                // GetResponse.
                sw.Close();

                FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
                response.Close();
            }
            catch
            {
                UploadFile(ftpAddress, username, password, filePathName, custFolder);
            }
        }
    }

    
}
