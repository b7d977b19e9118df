/*
 * Checks the settings page for a throwaway user "tester". The constructor inserts the user, whose
 * stored password is the password encrypted with itself as the key, and logs in; Dispose deletes
 * the user. save fills the settings form, posts it and returns the resulting HTML, so each call
 * shows the message for one submission.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Xunit;

namespace CarGallery.Tests
{
    public class AdminSettingsTests : IDisposable
    {
        readonly Browser browser = new Browser();

        public AdminSettingsTests()
        {
            // The asserts below compare the password column with this same Crypto.Encrypt
            // expression, so any stored password is checked in this form.
            Db.Scalar("INSERT INTO tbl_user VALUES ('tester', @p0, 'Tester')", Crypto.Encrypt("secret1", "secret1"));
            browser.Login("tester", "secret1");
        }

        public void Dispose()
        {
            Db.Scalar("DELETE FROM tbl_user WHERE username = 'tester'");
        }

        string save(string name, string current, string newPass, string confirm)
        {
            browser.Get("AdminSettings.aspx");
            browser.Post(new Dictionary<string, object>
            {
                { "ctl00$cphMain$txtName", name },
                { "ctl00$cphMain$txtCurrentPass", current },
                { "ctl00$cphMain$txtNewPass", newPass },
                { "ctl00$cphMain$txtNewPassConfirm", confirm },
                { "ctl00$cphMain$btnSave", "Save" }
            });
            return browser.Html;
        }

        [Fact]
        public void EachMistakeGetsItsMessage()
        {
            Assert.Contains("value=\"Tester\"", browser.Get("AdminSettings.aspx"));
            // Each call holds one mistake, and the test expects the message for that mistake:
            // wrong current password, a new password of 4 characters, mismatched confirmation, or
            // an empty name.
            Assert.Contains("Current Password is Wrong !", save("Tester", "wrong", "secret2", "secret2"));
            Assert.Contains("Password must be more than 5 characters !", save("Tester", "secret1", "abcd", "abcd"));
            Assert.Contains("New password and Confirm Password are not mach !", save("Tester", "secret1", "secret2", "secret3"));
            Assert.Contains("Name is required !", save("", "secret1", "secret2", "secret2"));
            // With every field empty, the missing name is the message expected.
            Assert.Contains("Name is required !", save("", "", "", ""));
            // None of the failed saves may change the stored password.
            Assert.Equal(Crypto.Encrypt("secret1", "secret1"), Db.Scalar("SELECT password FROM tbl_user WHERE username = 'tester'"));
        }

        [Fact]
        public void GoodChangeSavesNameAndPassword()
        {
            Assert.Contains("Changes are saved.", save("Renamed", "secret1", "secret2", "secret2"));
            Assert.Equal("Renamed", Db.Scalar("SELECT name FROM tbl_user WHERE username = 'tester'"));

            var again = new Browser();
            // A new Browser starts a new session. The old password must leave it on Login.aspx,
            // and the new one must bring it to Default.aspx.
            again.Login("tester", "secret1");
            Assert.Equal("Login.aspx", again.Page);
            again.Login("tester", "secret2");
            Assert.Equal("Default.aspx", again.Page);
        }

        [Fact]
        public void DecryptRefusesWhatItCannotDecrypt()
        {
            // Input that is not Base64 must raise CryptographicException and not some other
            // exception type.
            Assert.Throws<CryptographicException>(() => Crypto.Decrypt("not base64!", "secret1"));
        }
    }
}
