// EvdezaCRMHandler against the CRM stand-in server: sign-in, the refused licence check, paging
// and the record actions that a sync rests on.
using System;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using AlbeVik;
using Xunit;

namespace Tests
{
    [Collection("host")]
    public class CrmTests
    {
        /// <summary>
        /// Builds count contactitem elements with entryids prefix0, prefix1 and so on and the
        /// prefix as last name, so fetched results can be filtered on lastname; Contacts(2, "page")
        /// gives entryids page0 and page1.
        /// </summary>
        static XMLDoc Contacts(int count, string prefix)
        {
            StringBuilder xml = new StringBuilder("<outlook>");
            for (int i = 0; i < count; i++)
                xml.Append("<contactitem entryid='" + prefix + i + "'><firstname>F" + i + "</firstname><lastname>" + prefix + "</lastname><emailaddress>" + prefix + i + "@paging.test</emailaddress></contactitem>");
            XMLDoc doc = new XMLDoc();
            doc.LoadXmlFromString(xml.Append("</outlook>").ToString());
            return doc;
        }

        static EvdezaCRMHandler SignIn(string user, string password, string userId)
        {
            EvdezaCRMHandler crm = new EvdezaCRMHandler();
            Assert.True(crm.loginToCRM(user, password));
            TestEnv.SetStatic(typeof(EvdezaCRMHandler), "EvdezaUserId", userId);
            return crm;
        }

        [Fact]
        public void Login_takes_a_good_password_and_refuses_a_bad_one_and_the_licence_check_signs_out()
        {
            TestEnv.Start();
            EvdezaCRMHandler crm = new EvdezaCRMHandler();
            // Starts as true so that Assert.False shows loginToCRM really returned false; seen
            // holds the dialog texts shown during the call.
            bool refused = true;
            var seen = Dialogs.Run(() => refused = crm.loginToCRM(TestEnv.User, "wrong"));
            Assert.False(refused);
            Assert.Contains(seen, s => s.Contains(AlbeVik.Properties.Resources.MsgBox_LoginfailureMessage));

            Assert.True(crm.loginToCRM(TestEnv.User, TestEnv.Password));
            Assert.NotEqual("", crm.AuthToken);
            Assert.Equal(SecurityProtocolType.Tls12, ServicePointManager.SecurityProtocol);
            // The server refuses the licence, and that refusal signs the handler out and clears
            // its token.
            Assert.False(crm.bLicenseCheck());
            Assert.False(EvdezaCRMHandler.isSignedIn());
            Assert.Equal("", crm.AuthToken);
        }

        [Fact]
        public void Added_records_come_back_in_pages_of_500()
        {
            TestEnv.Start();
            // The records are added as one user and read back below as the main test user.
            EvdezaCRMHandler omar = SignIn("omar.haddad@example.com", "omar-pass", "2000002");
            // 501 records are one full page of 500 plus one more, so the fetch below sees all 501
            // only if it goes on to the second page.
            Assert.Equal(501, omar.BulkItems_CRM(Constants.contactModule, Contacts(501, "page"), "ADD", false).Count());
            EvdezaCRMHandler anna = SignIn(TestEnv.User, TestEnv.Password, "2000001");
            XMLDoc added = anna.get_AddData(Constants.contactModule, "2000-01-01 00:00:00", true);
            Assert.True(added.GetNodeList("//contactitem[lastname='page']").Count == 501);
            Assert.NotEqual("", anna.evdezaTime);
            // With the last argument false, none of the added records come back.
            Assert.Equal(0, anna.get_AddData(Constants.contactModule, "2000-01-01 00:00:00", false).GetNodeList("//contactitem[lastname='page']").Count);

            // A record too big for one request still goes, alone.
            XMLDoc big = Contacts(1, "big");
            big.AddChild("//contactitem", "description", new string('x', 800000));
            // The 60-second wait makes a send that never finishes fail the test rather than hang
            // the run.
            Task<int> sent = Task.Run(() => anna.BulkItems_CRM(Constants.contactModule, big, "ADD", false).Count());
            Assert.True(sent.Wait(TimeSpan.FromSeconds(60)));
            Assert.Equal(1, sent.Result);
        }

        [Fact]
        public void A_failed_or_wrong_answer_fails_the_step_without_an_exception()
        {
            TestEnv.Start();
            EvdezaCRMHandler crm = SignIn(TestEnv.User, TestEnv.Password, "2000001");
            // A CRM address that answers with a web page.
            TestEnv.SetStatic(typeof(AFolders), "Zohocrmurl", "127.0.0.1:" + TestEnv.Port + "/crmwidget");
            Assert.Null(crm.get_AddData(Constants.contactModule, "2000-01-01 00:00:00", false));
            Assert.Null(crm.get_ModifyData(Constants.contactModule, "2000-01-01 00:00:00", false));
            // The address is put back before the next step, since it is static and later tests use
            // it.
            TestEnv.SetStatic(typeof(AFolders), "Zohocrmurl", "127.0.0.1:" + TestEnv.Port + "/crm");
            // An expired sign-in: the request is refused.
            crm.AuthToken = "expired";
            Assert.Equal(0, crm.BulkItems_CRM(Constants.contactModule, Contacts(1, "refused"), "ADD", false).Count());
        }

        [Fact]
        public void Added_then_deleted_record_is_reported_deleted()
        {
            TestEnv.Start();
            EvdezaCRMHandler crm = SignIn(TestEnv.User, TestEnv.Password, "2000001");
            XMLDoc result = crm.Updateitems(Constants.contactModule, Constants.Add, Contacts(1, "gone"), false, false);
            // Updateitems returns the sent items carrying the CRM's entityid, found here by the
            // entryid that Contacts gave the record.
            string entityid = result.GetNode("//*[@entryid='gone0']").Attributes["entityid"].Value;
            XMLDoc map = new XMLDoc();
            map.LoadXmlFromString("<mapolzoho><contactitem entryid='gone0' entityid='" + entityid + "'/></mapolzoho>");
            // While the record still exists, no mapped id is reported as deleted.
            Assert.Equal("", crm.get_DeleteData(Constants.contactModule, map, false));

            crm.Updateitems(Constants.contactModule, Constants.Delete, map, false, false);
            // Only the deleted record's id comes back, followed by a semicolon; the second
            // mapping, with entityid NAZ, does not appear.
            map.LoadXmlFromString("<mapolzoho><contactitem entryid='gone0' entityid='" + entityid + "'/><contactitem entryid='new0' entityid='NAZ'/></mapolzoho>");
            Assert.Equal(entityid + ";", crm.get_DeleteData(Constants.contactModule, map, false));
        }
    }
}
