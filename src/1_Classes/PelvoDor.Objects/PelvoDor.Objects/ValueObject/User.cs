/*
 * Represents a portal user. When it is built from a login name, a stored procedure fills in the
 * numeric user ID, user type and dealer ID. GET_USERID_TYPE opens its own connection from the
 * "Talralor" connection string, reads three output parameters and closes the connection.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;

namespace PelvoDor.Objects.ValueObject
{
    public class User
    {
        public string Username { get; set; }
        public string UserID { get; set; }
        public string DealerID { get; set; }
        public string UserType { get; set; }
        public string SessionID { get; set; }
        public bool IsLoggedIn { get; set; }

        /// <summary>
        /// The default instance has empty strings and IsLoggedIn false, so no property is null.
        /// </summary>
        public User()
        {
            SessionID = string.Empty;
            Username = string.Empty;
            UserID = string.Empty;
            DealerID = string.Empty;
            UserType = string.Empty;
            IsLoggedIn = false;
        }

        public User(string username, string sessionID, bool LoggedIn)
        {
            // With a null username nothing is assigned, so the strings stay null and IsLoggedIn
            // stays false.
            if (username != null)
            {
                Username = username;
                SessionID = sessionID;
                // IsLoggedIn is set before the lookup so that a failed lookup can reset it to
                // false. A failed lookup also leaves uid at 0, which becomes UserID "0".
                IsLoggedIn = LoggedIn;
                int uid;
                int userType;
                int dealerID;
                GET_USERID_TYPE(username, out uid, out userType, out dealerID);

                UserID = uid.ToString();
                UserType = userType.ToString();
                DealerID = dealerID.ToString();
            }
        }

        public void GET_USERID_TYPE(string login, out int uid, out int userType, out int dealerID)
        {
            SqlCommand cmd = new SqlCommand();

            cmd.CommandText = "GET_USERID_TYPE";
            // CommandTimeout is in seconds, so this allows 20 minutes.
            cmd.CommandTimeout = 1200;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(ConfigurationManager.ConnectionStrings["Talralor"].ToString());

            userType = 0;
            uid = 0;
            dealerID = 0;

            try
            {
                cmd.Parameters.AddWithValue("@LOGIN", login);

                cmd.Parameters.Add("@UID", SqlDbType.Int);
                cmd.Parameters["@UID"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@USERTYPE", SqlDbType.Int);
                cmd.Parameters["@USERTYPE"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@DEALERID", SqlDbType.Int);
                cmd.Parameters["@DEALERID"].Direction = ParameterDirection.Output;

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();

                // A DBNull output becomes an empty string, and Convert.ToInt32 rejects it with
                // FormatException, which lands in the catch.
                uid = Convert.ToInt32(cmd.Parameters["@UID"].Value.ToString());
                userType = Convert.ToInt32(cmd.Parameters["@USERTYPE"].Value.ToString());
                dealerID = Convert.ToInt32(cmd.Parameters["@DEALERID"].Value.ToString());
            }
            catch (Exception)
            {
                // Only uid and IsLoggedIn are reset here. A userType that was already read before
                // a later conversion failed keeps its value.
                uid = 0;
                IsLoggedIn = false;
            }
            finally
            {
                // The state check covers failures that happen both before and after Open.
                if (cmd.Connection.State != ConnectionState.Closed)
                {
                    cmd.Connection.Close();
                }
            }
        }
    }
}
