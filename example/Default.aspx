<%@ Page Language="C#" Inherits="PelvoDor.Objects.Base" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        // a plain stand-in for the portal's sign-in: the posted login is signed in, with no password
        if (!string.IsNullOrEmpty(Request.Form["login"]))
        {
            System.Web.Security.FormsAuthentication.SetAuthCookie(Request.Form["login"], false);
            Response.Redirect("Default.aspx");
        }
        if (PortalUser == null || !PortalUser.IsLoggedIn)
        {
            PortalUser = GetCurrentUser();
        }
    }
</script>
<!DOCTYPE html>
<html>
<body>
    <form method="post">
        <input name="login" /> <button type="submit">Sign in</button>
    </form>
    <% if (PortalUser != null && PortalUser.IsLoggedIn) { %>
    <p>Username: <%: PortalUser.Username %></p>
    <p>UserID: <%: PortalUser.UserID %></p>
    <p>UserType: <%: PortalUser.UserType %></p>
    <p>DealerID: <%: PortalUser.DealerID %></p>
    <% } %>
    <%= new PelvoDor.Objects.Tools().GetTemplate("~/Greeting.ascx") %>
</body>
</html>
