/*
 * Builds a five-character salt from a user ID and hashes a password plus that salt into hex MD5
 * text with the salt appended. It also renders a user control at a given path into an HTML string.
 */
using System;
using System.Linq;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Text;
using System.Web.UI;

namespace PelvoDor.Objects
{
    public class Tools
    {
        public string CreateSalt(string userID)
        {
            // Padding with underscores before cutting keeps short IDs valid: "42" becomes "42___"
            // and "1234567" becomes "12345". A null ID gives "_____".
            string salt = userID + "_____";
            salt = salt.Substring(0, 5);
            return salt;
        }
        public string CreatePasswordHash(string password, string salt)
        {
            string password_salt = password + salt;
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] result = md5.ComputeHash(Encoding.Default.GetBytes(password_salt));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
                sb.Append(result[i].ToString("x2"));
            // The 16-byte digest becomes 32 lowercase hex characters, and the salt follows them. A
            // five-character salt therefore gives 37 characters.
            return sb.ToString() + salt;
        }

        public string GetTemplate(string location)
        {
            //location is a string containing path for a UserControl
            try
            {
                // A temporary Page is needed to call LoadControl. The loaded control is then
                // rendered straight into the StringBuilder, whose text is returned.
                using (Page pageHolder = new Page())
                {
                    using (UserControl viewControl = (UserControl)pageHolder.LoadControl(location))
                    {
                        StringBuilder sb = new StringBuilder();
                        using (System.IO.StringWriter stringWrite = new System.IO.StringWriter(sb))
                        {
                            using (HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite))
                            {
                                viewControl.RenderControl(htmlWrite);
                            }
                        }
                        return sb.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
