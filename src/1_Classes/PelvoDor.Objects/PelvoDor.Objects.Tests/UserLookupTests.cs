/*
 * Constructing ValueObject.User looks the login up in the database. A known login gets its ids and
 * is logged in. An unknown login gets "0" for every id and is not logged in.
 */
using Xunit;

namespace PelvoDor.Objects.Tests
{
    // needs the stand-in SQL Server of stubs/SqlServer on the port of App.config, serving stubs/SqlServer/users.tsv
    public class UserLookupTests
    {
        [Fact]
        public void LookupFillsIdsFromGetUserIdTypeOrZeroAndNotLoggedInForUnknownLogin()
        {
            // The upper-case login still matches the lower-case row, because the lookup ignores
            // case.
            ValueObject.User user = new ValueObject.User("DEALER1", "session", true);

            Assert.Equal(new[] { "7", "2", "31" }, new[] { user.UserID, user.UserType, user.DealerID });
            Assert.True(user.IsLoggedIn);

            ValueObject.User unknown = new ValueObject.User("nobody", "session", true);

            Assert.Equal(new[] { "0", "0", "0" }, new[] { unknown.UserID, unknown.UserType, unknown.DealerID });
            Assert.False(unknown.IsLoggedIn);
        }
    }
}
