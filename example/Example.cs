/*
 * Connects using host and port arguments, prints one result, then disconnects.
 */
#:project ../src
var rcl = new DRCL.AtlDRCL();
Console.WriteLine(!rcl.Connect(args[0], int.Parse(args[1])) ? "no connection" : args.Length > 3 ? rcl.GetQueryData(args[2], args[3], args[4]) : rcl.ExecuteXML(args[2]));
rcl.DisConnect();
