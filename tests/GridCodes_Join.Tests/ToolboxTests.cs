/*
 * Checks the toolbox's dfs2 and dfs0 classes against small files written by Make. Each test makes
 * its own temp folder, writes a file, closes it, reopens it through a fresh object, and then
 * checks the header, the values or the results derived from them. Open2 reads only the header, so
 * a test picks the matrix it wants by setting kI and kT before calling ReadMatrix.
 */
using System;
using System.IO;
using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;
using EvnoMex;
using Xunit;

public class ToolboxTests
{
    /// <summary>
    /// Sets the folder and name, then reads only the header; Values stays unread until ReadMatrix
    /// is called.
    /// </summary>
    private static DFS2_2016r Open2(string folder, string fileName)
    {
        DFS2_2016r Out = new DFS2_2016r();
        Out.FilePath = folder; Out.FileName = fileName;
        Out.ReadHeader(false, false);
        return Out;
    }

    [Fact]
    public void Dfs2_WrittenAndReadBack_HeaderMatrixAndGridCodes()
    {
        string folder = Make.Folder();
        Make.Grid(folder, "grid.dfs2");

        DFS2_2016r dfs2 = Open2(folder, "grid.dfs2");
        Assert.True(dfs2.OkHeader);
        Assert.Equal(new[] { 2, 4, 3 }, new[] { dfs2.nI, dfs2.nX, dfs2.nY });
        Assert.Equal(new[] { new DateTime(2020, 1, 1), new DateTime(2020, 1, 1, 1, 0, 0) }, dfs2.T);
        Assert.Equal(3600, dfs2.dT);
        Assert.Equal("Codes (Grid Codes, integer)", dfs2.ListI[1]);
        Assert.Equal(Make.D, dfs2.NoDataValue);
        // Items are zero-based, so kI = 1 selects "Codes", and kT = 1 selects the second step;
        // Grid writes the same values at both steps, so a match with Make.Codes also shows that
        // step 1 was written.
        dfs2.kI = 1; dfs2.kT = 1;
        dfs2.ReadMatrix();
        Assert.Equal(Make.Codes, dfs2.Values);
        // The grid holds 1, 2, 3 and 9 several times plus D, and the expected array lists each
        // code once, in ascending order, without D.
        Assert.Equal(new[] { 1, 2, 3, 9 }, dfs2.GetGridCodesArray());
        dfs2.Dfs2File.Close();
    }

    [Fact]
    public void Dfs2_NotADfsFile_HeaderNotRead()
    {
        string folder = Make.Folder();
        File.WriteAllText(Path.Combine(folder, "text.dfs2"), "not a grid");
        // Covers a file that exists but is not a dfs file, and a path with no file; in both cases
        // OkHeader is false and nothing is thrown.
        Assert.False(Open2(folder, "text.dfs2").OkHeader);
        Assert.False(Open2(folder, "missing.dfs2").OkHeader);
    }

    [Fact]
    public void TrialRules_KeepOnlyTheFreeCellsItemsAndSteps()
    {
        string folder = Make.Folder();
        DFS2_2016r dfs2 = Make.Grid(folder, "grid.dfs2");
        // Reuses the header object from Grid under a new name, with nI = 1, so the trial file
        // keeps only the first item, "Depth".
        dfs2.FileName = "trial.dfs2";
        dfs2.nI = 1;
        Assert.True(dfs2.CreateEmptyFile("Trial", "Tests", 1, true, true));
        // With WriteMatrix(false, 2), only the first two rows and columns keep their values and
        // every other cell becomes D: row 0 {0.4, 1.6, 2, 2} becomes {0.4, 1.6, D, D}, and row 2
        // is all D.
        dfs2.kT = 0; dfs2.Values = Make.Depth; dfs2.WriteMatrix(false, 2);
        dfs2.kT = 1; dfs2.WriteMatrix(false, 2);
        dfs2.Dfs2File.Close();
        dfs2 = Open2(folder, "trial.dfs2");
        dfs2.ReadMatrix();
        float D = Make.D;
        Assert.Equal(new float[,] { { 0.4f, 1.6f, D, D }, { 0, 0, D, D }, { D, D, D, D } }, dfs2.Values);

        DFS0_2012r dfs0 = Make.Series(folder, "series.dfs0");
        // Recreates series.dfs0 from the header and Values still held in memory.
        Assert.True(dfs0.CreateEmptyFile("Trial", "Tests", 1, true));
        // Only step 0 of item 0 keeps its value, 2; the other Rain steps and the whole Depth item
        // come back as D.
        dfs0.WriteMatrix(false, 1, 2);
        dfs0.Close();
        dfs0 = new DFS0_2012r(folder, "series.dfs0", false);
        dfs0.ReadMatrix();
        Assert.Equal(new float[,] { { 2, D, D, D }, { D, D, D, D } }, dfs0.Values);
    }

    [Fact]
    public void Dfs0_WrittenAndReadBack_ValuesStatisticsAndSeries()
    {
        string folder = Make.Folder();
        Make.Series(folder, "series.dfs0");
        float D = Make.D;

        DFS0_2012r dfs0 = new DFS0_2012r(folder, "series.dfs0", false);
        Assert.True(dfs0.OkHeader);
        Assert.Equal(new DateTime(2020, 1, 2, 12, 0, 0), dfs0.T[3]);
        Assert.Equal("Rain (Rainfall, mm)", dfs0.ListI[0]);
        Assert.Equal("Dfs0 data of type = float." + Environment.NewLine, dfs0.ReadMatrix());
        Assert.Equal(new float[,] { { 2, D, 4, 6 }, { 1, 2, 3, 5 } }, dfs0.Values);
        // Vmin, Vmax and nNoData skip the delete value: Rain {2, D, 4, 6} gives min 2, max 6 and
        // one missing value.
        Assert.Equal(new float[] { 2, 1 }, dfs0.Vmin);
        Assert.Equal(new float[] { 6, 5 }, dfs0.Vmax);
        Assert.Equal(new[] { 1, 0 }, dfs0.nNoData);
        Assert.Contains("nT = 4", dfs0.ToStr());

        dfs0.kI = 1; dfs0.kT = 2;
        dfs0.ReadValue();
        Assert.Equal(3, dfs0.Value);

        dfs0.kI = 0;
        // GetTS(true) scales Rain by 1/1000 (2 becomes 0.002) and leaves D as it is; ts[3] is
        // compared to 6 digits because 0.006 is not exact in float.
        float[] ts = dfs0.GetTS(true);
        Assert.Equal(new float[] { 0.002f, D, 0.004f }, new[] { ts[0], ts[1], ts[2] });
        Assert.Equal(0.006, ts[3], 6);
        DateTime[] T1; float[] X1; int nT1;
        // Steps holding D are dropped, so three values remain, at the times of steps 0, 2 and 3.
        dfs0.GetTSValid(false, out T1, out X1, out nT1);
        Assert.Equal(3, nT1);
        Assert.Equal(new float[] { 2, 4, 6 }, X1);
        Assert.Equal(new[] { dfs0.T[0], dfs0.T[2], dfs0.T[3] }, T1);
        dfs0.Close();
    }

    [Fact]
    public void CreateDailyAve_MeansOfEachDayWithoutDeleteValues()
    {
        string folder = Make.Folder();
        DFS0_2012r series = Make.Series(folder, "series.dfs0");
        // The same series on a non-equidistant axis in hours
        series.FileName = "hours.dfs0"; series.TType = TimeAxisType.CalendarNonEquidistant; series.TUnit = eumUnit.eumUhour;
        Assert.True(series.CreateEmptyFile("Hours", "Tests", 1, true));
        series.WriteMatrix(true, 10, 10);
        series.Close();
        foreach (string fileName in new[] { "series.dfs0", "hours.dfs0" })
        {
            Assert.True(DFS0_2012r.CreateDailyAve(folder, fileName, "daily.dfs0", true, 10, 10));
            // Opening with FileShare.None throws while any handle is open, so this line passing
            // shows that CreateDailyAve closed the source.
            File.Open(Path.Combine(folder, fileName), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close(); // the source is closed

            DFS0_2012r daily = new DFS0_2012r(folder, "daily.dfs0", false);
            daily.ReadMatrix();
            Assert.Equal(new[] { new DateTime(2020, 1, 1), new DateTime(2020, 1, 2) }, daily.T);
            // Day 1 has the steps at 0 h and 12 h: Rain {2, D} gives 2 and Depth {1, 2} gives 1.5.
            // Day 2: Rain {4, 6} gives 5 and Depth {3, 5} gives 4.
            Assert.Equal(new float[,] { { 2, 5 }, { 1.5f, 4 } }, daily.Values);
            daily.Close();
        }
    }

    [Fact]
    public void TResample_LinearInTime_DeleteValueOutsideOrNextToDelete()
    {
        string folder = Make.Folder();
        Make.Series(folder, "series.dfs0");
        DFS0_2012r dfs0 = new DFS0_2012r(folder, "series.dfs0", false);
        dfs0.ReadMatrix();
        DateTime[] T = { new DateTime(2020, 1, 1, 6, 0, 0), new DateTime(2020, 1, 2, 3, 0, 0), new DateTime(2020, 1, 3) };
        float D = Make.D;
        // At 06:00 Rain lies between 2 and D, so it is D. At 03:00 on day 2 it is 4 + (6 − 4)·3/12
        // = 4.5. The last target is after the final step, so D. Depth gives 1.5 and 3.5 in the
        // same way.
        Assert.Equal(new float[,] { { D, 4.5f, D }, { 1.5f, 3.5f, D } }, dfs0.TResample(T));
        dfs0.nT = 1; dfs0.Values = new float[,] { { 2 }, { 1 } }; // a series of one time step
        // With a single step there is no neighbour to interpolate with, so resampling at that
        // step's own time returns the values unchanged.
        Assert.Equal(new float[,] { { 2 }, { 1 } }, dfs0.TResample(new[] { dfs0.T[0] }));
        dfs0.Close();
    }

    [Fact]
    public void CopyOfDfs2Header_AndCloneOfDfs0_WriteTheSameSeries()
    {
        string folder = Make.Folder();
        DFS0_2012r fromGrid = new DFS0_2012r();
        Make.Grid(folder, "grid.dfs2");
        // Copy takes the item names, times and step length from a dfs2 header.
        fromGrid.Copy(Open2(folder, "grid.dfs2"));
        Assert.Equal(new[] { "Depth", "Codes" }, fromGrid.NameI);
        Assert.Equal(new DateTime(2020, 1, 1, 1, 0, 0), fromGrid.T[1]);
        Assert.Equal(3600, fromGrid.dT);

        Make.Series(folder, "series.dfs0");
        DFS0_2012r dfs0 = new DFS0_2012r(folder, "series.dfs0", false);
        dfs0.ReadMatrix();
        dfs0.Close();
        // The clone is made after Close; reading back clone.dfs0 shows that times and values, D
        // included, carry over.
        DFS0_2012r clone = dfs0.Clone();
        clone.FileName = "clone.dfs0";
        Assert.True(clone.CreateEmptyFile("Clone", "Tests", 1, true));
        clone.WriteMatrix(true, 10, 10);
        clone.Close();
        DFS0_2012r back = new DFS0_2012r(folder, "clone.dfs0", false);
        back.ReadMatrix();
        Assert.Equal(dfs0.T, back.T);
        Assert.Equal(dfs0.Values, back.Values);
        back.Close();
    }

    [Fact]
    public void Registration_WithoutOrWithAWrongCode_IsTrial()
    {
        Registration registration = new Registration("GridCodes_Join_Test");
        string codeFile = Path.Combine(Registration.GetGartenixToolboxPath(), "GridCodes_Join_Test.reg");
        // The code file is deleted first so that the missing-file case runs, then it is written
        // with a code expected to fail verification, and deleted again at the end.
        File.Delete(codeFile);
        registration.VerifyCodeInFile();
        Assert.False(registration.OkFullFunctionality);
        File.WriteAllText(codeFile, "0123456789ABCDEF");
        registration.VerifyCodeInFile();
        Assert.False(registration.OkFullFunctionality);
        File.Delete(codeFile);
    }
}
