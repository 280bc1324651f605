/*
 * Checks HashHelper record hashes against changed salts and fields, and the salt and password hash
 * built by Tools.
 */
using Xunit;

namespace PelvoDor.Objects.Tests
{
    public class HashTests
    {
        [Fact]
        public void RecordHashVerifiesOnlyWithSameRecordAndSalt()
        {
            Dealer dealer = new Dealer { DealerName = "Pelvo Motors", VAT = "4120", DealerShipStatusId = 2 };
            string hash = HashHelper.ComputeHashValue(dealer, "s4lt");

            Assert.True(HashHelper.VerifyHash(dealer, hash, "s4lt"));
            Assert.False(HashHelper.VerifyHash(dealer, hash, "other"));
            // Changing one field after hashing must make the same hash and salt fail.
            dealer.VAT = "4121";
            Assert.False(HashHelper.VerifyHash(dealer, hash, "s4lt"));
        }

        [Fact]
        public void PasswordHashIsMd5OfPasswordAndFiveCharacterSalt()
        {
            Tools tools = new Tools();

            // Short input is padded with underscores to five characters, and longer input is cut
            // to its first five.
            Assert.Equal("42___", tools.CreateSalt("42"));
            Assert.Equal("12345", tools.CreateSalt("1234567"));
            // The expected value ends with the salt itself.
            Assert.Equal("f729b3080f834cbecba5ea80de688fc442___", tools.CreatePasswordHash("secret", tools.CreateSalt("42")));
        }
    }
}
