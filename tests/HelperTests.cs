/*
 * Exercises three helpers against the real registry and file system: the round trip of the
 * settings backup, the rule that install paths end in the program folder, and the write-access
 * probe.
 */
namespace taldario.PDFCreator.Setup.GUI.Tests
{
    public class HelperTests : TestEnvironment
    {
        [Fact]
        public void SettingsBackup_RestoresAChangedValue()
        {
            using (var key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\taldario\PDFCreator\Settings"))
                key.SetValue("Language", "en");
            var backup = new SettingsBackup();
            // The snapshot is taken before the value changes to "fr", so restoring must bring back
            // "en".
            backup.StoreSettings();
            using (var key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\taldario\PDFCreator\Settings"))
                key.SetValue("Language", "fr");

            backup.RestoreSettings();

            using (var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\taldario\PDFCreator\Settings"))
                Assert.Equal("en", key.GetValue("Language"));
        }

        /// <summary>
        /// A plain folder gets the program folder appended. A trailing separator is dropped, and an
        /// existing match keeps its own casing. A folder whose name only ends in the program name
        /// is left as it is.
        /// </summary>
        [Theory]
        [InlineData("/opt/Apps", "/opt/Apps/PDFCreator")]
        [InlineData(@"C:\Apps\pdfcreator\", @"C:\Apps\pdfcreator")]
        [InlineData("/opt/MyPDFCreator", "/opt/MyPDFCreator")]
        public void EnsurePDFCreatorFolder_EndsInPDFCreator(string dir, string expected)
        {
            Assert.Equal(expected, new InstallDirectoryHelper(new DirectoryWrap()).EnsurePDFCreatorFolder(dir));
        }

        [Fact]
        public void CheckAccess_IsTrueForAWritableFolderAndFalseBelowAFile()
        {
            var helper = new InstallDirectoryHelper(new DirectoryWrap());
            Directory.CreateDirectory(InstallDir);
            File.WriteAllText(Path.Combine(InstallDir, "file"), "");

            Assert.True(helper.CheckAccess(InstallDir));
            // The probe must leave nothing behind; the only entry is the file written above.
            Assert.Single(Directory.GetFileSystemEntries(InstallDir));
            // A path that is a file cannot be used as a folder, so access is refused.
            Assert.False(helper.CheckAccess(Path.Combine(InstallDir, "file")));
        }
    }
}
