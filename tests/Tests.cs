/*
 * Tests AtlDRCL against a server that must accept connections on localhost port 5432 with user rcl
 * and password rcl.
 */
#:package xunit.v3@3.2.2
#:project ../src
using DRCL;
using Xunit;

public class AtlDRCLTests
{
	static AtlDRCL Connected()
	{
		var rcl = new AtlDRCL();
		Assert.True(rcl.Connect("localhost", 5432));
		return rcl;
	}

	[Fact]
	public void ConnectIsFalseWhereNothingListens() => Assert.False(new AtlDRCL().Connect("localhost", 1));

	[Fact]
	public void GetQueryDataAnswersRowsOrError()
	{
		var rcl = Connected();
		Assert.Contains("<n>42</n>", rcl.GetQueryData("select 6 * 7 as n", "rcl", "rcl"));
		// A rejected password comes back as the server's error text in the returned string, not as
		// an exception.
		Assert.Contains("password authentication failed", rcl.GetQueryData("select 1", "rcl", "wrong"));
	}

	[Fact]
	public void ExecuteXMLRunsItsText() => Assert.Contains("<n>42</n>", Connected().ExecuteXML("<q>select 6 * 7 as n</q>"));

	[Fact]
	public void DisConnectLeavesNoConnection()
	{
		var first = Connected();
		first.DisConnect();
		Connected();
		// The first instance answers "no connection" even while another instance holds an open
		// connection.
		Assert.Equal("no connection", first.GetQueryData("select 1", "rcl", "rcl"));
	}
}
