/*
 * Switches the same ten ribbon buttons between two opposite states: signed out, where only sign-in
 * is usable, and signed in, where sign-in is off and the other nine are on. A button added to one
 * method needs its opposite setting in the other.
 */
namespace AlbeVik
{
	internal class ButtonHandler
	{
		/// <summary>
		/// Leaves sign-in as the only enabled button.
		/// </summary>
		public static void EnableLogIn()
		{
			Globals.Ribbons.Ribbon1.SignIn.Enabled = true;
			Globals.Ribbons.Ribbon1.SignOut.Enabled = false;
			Globals.Ribbons.Ribbon1.SyncContacts.Enabled = false;
			Globals.Ribbons.Ribbon1.SyncTasks.Enabled = false;
			Globals.Ribbons.Ribbon1.SyncCalendar.Enabled = false;
			Globals.Ribbons.Ribbon1.Settings.Enabled = false;
			Globals.Ribbons.Ribbon1.SendLog.Enabled = false;
			Globals.Ribbons.Ribbon1.AddEmail.Enabled = false;
			Globals.Ribbons.Ribbon1.AddCase.Enabled = false;
			Globals.Ribbons.Ribbon1.SearchAndAdd.Enabled = false;
		}

		/// <summary>
		/// Makes every listed button enabled except sign-in.
		/// </summary>
		public static void DisableLogIn()
		{
			Globals.Ribbons.Ribbon1.SignIn.Enabled = false;
			Globals.Ribbons.Ribbon1.SignOut.Enabled = true;
			Globals.Ribbons.Ribbon1.SyncContacts.Enabled = true;
			Globals.Ribbons.Ribbon1.SyncTasks.Enabled = true;
			Globals.Ribbons.Ribbon1.SyncCalendar.Enabled = true;
			Globals.Ribbons.Ribbon1.Settings.Enabled = true;
			Globals.Ribbons.Ribbon1.SendLog.Enabled = true;
			Globals.Ribbons.Ribbon1.AddEmail.Enabled = true;
			Globals.Ribbons.Ribbon1.AddCase.Enabled = true;
			Globals.Ribbons.Ribbon1.SearchAndAdd.Enabled = true;
		}
	}
}
