/*
 * Wraps a native RCL.DLL library in a managed class. Connect stores the integer handle the library
 * returns, and the query and XML methods pass that handle with their text and return the library's
 * ANSI BSTR output as a string. Connect must succeed before the other calls; DisConnect hands the
 * handle back and clears it.
 */
using System.Runtime.InteropServices;



namespace DRCL
{
	public class AtlDRCL
	{

		/// <summary>
		/// Connection handle from RCLConnect; Connect treats zero as "not connected".
		/// </summary>
		private int FAtl;



		[DllImport ("RCL.DLL",EntryPoint="RCLConnect")]

		private static extern int RCLConnect([MarshalAs(UnmanagedType.LPStr)] string ahost, int aport);



		[DllImport ("RCL.DLL",EntryPoint="RCLDisConnect")]

		private static extern void RCLDisConnect(int conn);



		[DllImport ("RCL.DLL",EntryPoint="RCLGetQueryDataS")]

		private static extern void RCLGetQueryDataS(int conn, [MarshalAs(UnmanagedType.LPStr)] string sql, [MarshalAs(UnmanagedType.LPStr)] string usr, [MarshalAs(UnmanagedType.LPStr)] string pswd, [Out(),MarshalAs(UnmanagedType.AnsiBStr)] out string Result);



		[DllImport ("RCL.DLL",EntryPoint="RCLExecuteXMLS")]

		private static extern void RCLExecuteXMLS(int conn, [MarshalAs(UnmanagedType.LPStr)] string xml,[Out(),MarshalAs(UnmanagedType.AnsiBStr)] out string Result);





		public bool Connect(string ahost,int aport)
		{		FAtl=RCLConnect(ahost,aport);
			// A zero handle from the library means the connection failed.
			return FAtl!=0;
		}



		public void DisConnect()
		{
			RCLDisConnect(FAtl);
			// Clearing the handle keeps the closed value from being passed to later calls.
			FAtl=0;
		}

		public string GetQueryData(string sql,string usr,string pswd)
		{
			string FResult="";
			// The empty initial value is replaced by the string marshalled back from the AnsiBStr
			// out parameter.
			RCLGetQueryDataS(FAtl,sql,usr,pswd, out FResult);
			return FResult;
			
		}
		public string ExecuteXML(string xml)
		{
		 	string FResult="";
			RCLExecuteXMLS(FAtl,xml,out FResult);
			return FResult;
		}



	}
































}
