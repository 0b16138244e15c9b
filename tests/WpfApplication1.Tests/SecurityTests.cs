/*
 * Checks the entry check against the current domain, machine and user names read from Environment,
 * so the tests hold on any machine, plus one fixed encryption answer.
 */
using System;
using WpfApplication1;
using WpfApplication1.Security;
using Xunit;

namespace WpfApplication1.Tests
{
    public class SecurityTests
    {
        private readonly RALVIDOR_check_entry check = new RALVIDOR_check_entry();
        private readonly string domain = Environment.UserDomainName;
        private readonly string machine = Environment.MachineName;
        private readonly string user = Environment.UserName;

        [Fact]
        public void CheckEntry_StarAsFirstEntry_Passes()
        {
            // The star comes first, so the second entry "NOBODY" does not matter.
            Assert.True(check.CheckEntry(new[] { "*" }, new[] { "*", "NOBODY" }, new[] { "*" }));
        }

        [Fact]
        public void CheckEntry_MatchesWithoutCase()
        {
            // "OTHER" fails to match, but the lower-cased domain further down the list does.
            Assert.True(check.CheckEntry(new[] { "OTHER", domain.ToLower() }, new[] { machine.ToLower() }, new[] { user.ToLower() }));
        }

        [Fact]
        public void CheckEntry_OneListThatDoesNotMatch_Denies()
        {
            Assert.False(check.CheckEntry(new[] { "*" }, new[] { "*" }, new[] { user + "_X" }));
            // A star after a non-matching first entry is not taken as a wildcard.
            Assert.False(check.CheckEntry(new[] { "NO" + domain, "*" }, new[] { "*" }, new[] { "*" }));
        }

        [Fact]
        public void CheckEntry_EmptyList_Denies()
        {
            // An empty machine list denies even though the other lists hold stars.
            Assert.False(check.CheckEntry(new[] { "*" }, new string[0], new[] { "*" }));
        }

        [Fact]
        public void EncryptRALVIDOR_AnswersTheChallenge_WithAes128Cbc()
        {
            // openssl enc -aes-128-cbc -nopad, key 0, IV g_iv
            Assert.Equal("598dee12681a17394fb7ad48339fa4a2", new RALVIDOR_aes_encrypt().EncryptRALVIDOR("000102030405060708090a0b0c0d0e0f"));
        }
    }
}
