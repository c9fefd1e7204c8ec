using System;
using System.IO;
using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;
using EvnoMex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Small files that the tests make through the toolbox's own classes
static class Make
{
    public const float D = 1e-35f; // the delete value of the files

    public static string Folder()
    {
        // A fresh GUID-named folder per call keeps test files apart.
        string Out = Path.Combine(Path.GetTempPath(), "gcj-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Out);
        return Out;
    }

    // Grid codes 1, 2, 3 and 9 with delete values, on a 4 x 3 grid
    public static readonly float[,] Codes = { { 1, 2, 3, D }, { 2, 3, 9, 1 }, { 3, D, 1, 2 } };
    public static readonly float[,] Depth = { { 0.4f, 1.6f, 2, 2 }, { 0, 0, 0, 0 }, { 5, 5, 5, 5 } };

    // A dfs2 of two hourly time steps with the items "Depth" and "Codes", the same values at each step
    public static DFS2_2016r Grid(string folder, string fileName)
    {
        DfsFactory factory = new DfsFactory();
        DFS2_2016r Out = new DFS2_2016r();
        Out.FilePath = folder; Out.FileName = fileName;
        Out.nX = 4; Out.nY = 3; Out.nT = 2;
        Out.T = new DateTime[] { new DateTime(2020, 1, 1), new DateTime(2020, 1, 1, 1, 0, 0) };
        // Equidistant calendar axis in seconds: offset 0, step 3600 s = one hour, matching T.
        Out.TimeAxis = factory.CreateTemporalEqCalendarAxis(eumUnit.eumUsecond, Out.T[0], 0, 3600);
        // 4 x 3 cells, 100 m apart, from origin 0, 0.
        Out.GridAxis = factory.CreateAxisEqD2(eumUnit.eumUmeter, 4, 0, 100, 3, 0, 100);
        Out.Projection = factory.CreateProjectionUndefined();
        Out.nI = 2;
        Out.NameI = new string[] { "Depth", "Codes" };
        Out.QuantityI = new eumQuantity[] { new eumQuantity(eumItem.eumIWaterDepth, eumUnit.eumUmeter), new eumQuantity(eumItem.eumIGridCodes, eumUnit.eumUintCode) };
        Assert.True(Out.CreateEmptyFile("Test grid", "Tests", 1, true, true));
        for (Out.kT = 0; Out.kT < Out.nT; Out.kT++)
        {
            // Within each step, items are written in item order: Depth, then Codes.
            Out.Values = Depth; Out.WriteMatrix(true, 50);
            Out.Values = Codes; Out.WriteMatrix(true, 50);
        }
        Out.Dfs2File.Close();
        return Out;
    }

    // A dfs0 of four 12-hourly steps over two days: "Rain" in mm and "Depth" in m
    public static DFS0_2012r Series(string folder, string fileName)
    {
        DFS0_2012r Out = new DFS0_2012r();
        Out.FilePath = folder; Out.FileName = fileName;
        // 43200 s = 12 h, so the four steps span 00:00 on day 1 to 12:00 on day 2.
        Out.TType = TimeAxisType.CalendarEquidistant; Out.TUnit = eumUnit.eumUsecond; Out.T0 = 0; Out.dT = 43200;
        Out.nT = 4;
        Out.T = new DateTime[4];
        for (int i = 0; i < 4; i++) Out.T[i] = new DateTime(2020, 1, 1).AddHours(12 * i);
        Out.nI = 2;
        Out.NameI = new string[] { "Rain", "Depth" };
        Out.QuantityI = new eumQuantity[] { new eumQuantity(eumItem.eumIRainfall, eumUnit.eumUmillimeter), new eumQuantity(eumItem.eumIWaterDepth, eumUnit.eumUmeter) };
        Out.DataValueTypeI = new DataValueType[2];
        Assert.True(Out.CreateEmptyFile("Test series", "Tests", 1, true));
        // Rows are items. Rain's second step is no-data, which reads back as Make.D.
        Out.Values = new float[,] { { 2, Out.NoDataValue, 4, 6 }, { 1, 2, 3, 5 } };
        Out.WriteMatrix(true, 10, 10);
        Out.Close();
        return Out;
    }
}
