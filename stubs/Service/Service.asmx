<%@ WebService Language="C#" Class="Service" %>
// Stand-in for the vendor's ad and usage-statistics SOAP service (Service.asmx), which can't be reached here.
// GetAD answers the '|'-separated ad slots kept in ads.txt; Count and CountWithVersion record what they were sent
// in service.log of the folder named by PELLENEX_RUN (run.sh sets it).
using System;
using System.IO;
using System.Web.Services;

[WebService(Namespace = "http://tempuri.org/")]
public class Service : WebService
{
    [WebMethod]
    public string GetAD()
    {
        return File.ReadAllText(Server.MapPath("ads.txt")).Trim();
    }

    [WebMethod]
    public void Count(string IP, string URL)
    {
        Record("Count", IP, URL);
    }

    [WebMethod]
    public void CountWithVersion(string IP, string URL, string Version, string DataBase)
    {
        Record("CountWithVersion", IP, URL, Version, DataBase);
    }

    void Record(params string[] values)
    {
        string folder = Environment.GetEnvironmentVariable("PELLENEX_RUN") ?? Path.GetTempPath();
        File.AppendAllText(Path.Combine(folder, "service.log"), string.Join("\t", values) + "\n");
    }
}
