/*
 * Serves as a base page that keeps the portal user in session state. It can also build a user
 * value object from the request's authenticated login name.
 */
using PelvoDor.Objects.ValueObject;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;

namespace PelvoDor.Objects
{
	public class Base : Page
	{
		protected override void OnLoad(EventArgs e){
			base.OnLoad(e);
		}

		/// <summary>
		/// Each request reads and writes the same fixed session key. A missing entry makes the
		/// getter return null.
		/// </summary>
		public static PelvoDor.Objects.ValueObject.User PortalUser {
			get
			{
				return HttpContext.Current.Session["PORTALUSER::USER"] != null ? (PelvoDor.Objects.ValueObject.User)HttpContext.Current.Session["PORTALUSER::USER"] : null;
			}
			set
			{
				HttpContext.Current.Session["PORTALUSER::USER"] = value;
			}
		}

		public PelvoDor.Objects.ValueObject.User GetCurrentUser() {
			string currentLogin = this.User.Identity.Name;
			PelvoDor.Objects.ValueObject.User user = null;
			// When the login name is null or empty, no database lookup runs and the method returns
			// null.
			if (!string.IsNullOrEmpty(currentLogin)) {
				user = new PelvoDor.Objects.ValueObject.User( currentLogin, Session.SessionID, true);
			}
			return user;
		}
	}
}
