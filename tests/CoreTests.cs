// XMLDoc, AFolders and the role check: the rules that every job rests on, with no host.
using System.IO;
using AlbeVik;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Exercises XMLDoc, AFolders and the role check directly on files under AFolders.AppFolder,
    /// asserting the return codes and paths that each call gives. UserFolder and the create flags
    /// are static, so the constructor and the ends of some tests set them again for the tests that
    /// follow in the host collection.
    /// </summary>
    [Collection("host")]
    public class CoreTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with the app folder
        /// present and no user folder set.
        /// </summary>
        public CoreTests() { Directory.CreateDirectory(AFolders.AppFolder); AFolders.UserFolder = ""; }

        [Fact]
        public void XMLDoc_creates_loads_overrides_merges_and_removes()
        {
            string file = Path.Combine(AFolders.AppFolder, "doc.xml");
            File.Delete(file);
            XMLDoc doc = new XMLDoc();
            // A missing file gives 2 and a new document under the given root; reading the saved
            // file back later gives 1.
            Assert.Equal(2, doc.CreateRLoadXMLDoc("root", file));
            doc.AddChild("", "a", "1");
            doc.AddChild("", "a", "2");
            // The plain calls above leave one a, holding 2, while these two calls with false flags
            // keep both b elements, so the root ends with three children.
            doc.AddChild("", "b", "x", false, false);
            doc.AddChild("", "b", "y", false, false);
            Assert.Equal("2", doc.GetValue("//a"));
            Assert.Equal(3, doc.Count());
            doc.Savefile();
            XMLDoc loaded = new XMLDoc();
            Assert.Equal(1, loaded.CreateRLoadXMLDoc("root", file));

            XMLDoc items = new XMLDoc();
            items.LoadXmlFromString("<r><item id='1'/><item id='2'/></r>");
            // Merging in the two item elements takes the count from 3 to 5.
            loaded.MergeXML(items);
            Assert.Equal(5, loaded.Count());
            XMLDoc remove = new XMLDoc();
            remove.LoadXmlFromString("<r><item id='2'/></r>");
            Assert.True(loaded.RemoveXML(remove));
            Assert.Null(loaded.GetNode("//item[@id='2']"));
            Assert.NotNull(loaded.GetNode("//item[@id='1']"));
        }

        [Fact]
        public void XMLDoc_replaces_a_file_that_cannot_be_parsed()
        {
            string file = Path.Combine(AFolders.AppFolder, "broken.xml");
            File.WriteAllText(file, "<root><unclosed>");
            XMLDoc doc = new XMLDoc();
            // The unparsable file is deleted and the document starts over under the new root
            // without being written, so the next call finds no file.
            Assert.Equal(2, doc.CreateRLoadXMLDoc("fresh", file));
            Assert.Equal("fresh", doc.XmlDocObj.DocumentElement.Name);
            Assert.False(File.Exists(file));
            // With the file gone and an empty root name, nothing is created and the call gives 0.
            Assert.Equal(0, new XMLDoc().CreateRLoadXMLDoc("", file));

            // A file that can't be read just now is kept.
            File.WriteAllText(file, "<root><kept/></root>");
            // The exclusive lock makes the read fail for the length of this one call, and that
            // failure must leave the file as it was.
            using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                new XMLDoc().CreateRLoadXMLDoc("fresh", file);
            Assert.Contains("<kept/>", File.ReadAllText(file));
        }

        [Fact]
        public void AFolders_user_folder_paths_and_log()
        {
            Assert.Equal("", AFolders.MapOlEvdeza("Contacts"));
            Assert.Equal("", AFolders.EvdezaConf);
            AFolders.UserFolder = "42";
            // A bare id is placed under DataFolder, while a full path, as set below, is kept as
            // given.
            Assert.Equal(AFolders.DataFolder + "/42", AFolders.UserFolder);
            Assert.Equal(AFolders.DataFolder + "/42/Contacts/mapolzoho.xml", AFolders.MapOlEvdeza("Contacts"));
            Assert.Equal(AFolders.DataFolder + "/42/zohoconf.xml", AFolders.EvdezaConf);
            AFolders.UserFolder = AFolders.DataFolder + "/43";
            Assert.Equal(AFolders.DataFolder + "/43", AFolders.UserFolder);
            // The first call gives 1 and a second call for the same folder gives 2; with no user
            // folder set it gives 3.
            Assert.Equal(1, AFolders.CreateUserIdFolder());
            Assert.Equal(2, AFolders.CreateUserIdFolder());
            AFolders.WriteLog("user log line");
            Assert.Contains("user log line", File.ReadAllText(AFolders.UserLog));
            AFolders.UserFolder = "";
            Assert.Equal(3, AFolders.CreateUserIdFolder());
        }

        [Fact]
        public void Roles_follow_the_module_group()
        {
            EvdezaCRMHandler.createContact = false;
            EvdezaCRMHandler.createActivity = true;
            EvdezaCRMHandler.createCase = false;
            // Contact rights follow createContact, task and event rights both follow
            // createActivity, and case rights follow createCase even for Get.
            Assert.False(EvdezaCRMHandler.isUserInRole(Constants.contactModule, Constants.Add));
            Assert.True(EvdezaCRMHandler.isUserInRole(Constants.taskModule, Constants.Add));
            Assert.True(EvdezaCRMHandler.isUserInRole(Constants.eventModule, Constants.Add));
            Assert.False(EvdezaCRMHandler.isUserInRole(Constants.caseModule, Constants.Get));
            // The flags are static, so contact and case creation are turned back on for the tests
            // that run after this one.
            EvdezaCRMHandler.createContact = EvdezaCRMHandler.createCase = true;
        }
    }
}
