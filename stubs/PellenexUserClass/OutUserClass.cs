// Stand-in for the user-integration assembly of the site the forum is integrated with: the forum loads it
// by reflection when web.config's BbsType is "interface". It only records each call and the member it carried,
// in integration.log of the folder named by PELLENEX_RUN (run.sh sets it).
using System;
using System.IO;
using Pellenex.Interface;
using Pellenex.Model;

namespace PellenexUserClass
{
	public class OutUserClass : IUser
	{
		public void outAdd(UserInfo user)
		{
			Record("outAdd", Member(user));
		}

		public void outModify(UserInfo user)
		{
			Record("outModify", Member(user));
		}

		public void outDel(string[] UserName)
		{
			Record("outDel", string.Join(",", UserName));
		}

		// the member by name, or by ID where the caller only sets that
		private static string Member(UserInfo user)
		{
			return string.IsNullOrEmpty(user.Name) ? user.ID.ToString() : user.Name;
		}

		private static void Record(string call, string user)
		{
			string folder = Environment.GetEnvironmentVariable("PELLENEX_RUN") ?? Path.GetTempPath();
			File.AppendAllText(Path.Combine(folder, "integration.log"), call + "\t" + user + "\n");
		}
	}
}
