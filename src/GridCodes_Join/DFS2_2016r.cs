/*
 * Wraps one dfs2 grid file through the DFS library. ReadHeader opens the file and fills the public
 * grid, time and item fields. ReadMatrix then loads one item at one time step into Values, and
 * GetGridCodesArray lists the codes found there. CreateEmptyFile builds a new file from the same
 * header fields, after which WriteMatrix writes Values one item slot at a time. Set kI and kT
 * before ReadMatrix or WriteMatrix, and keep the file open in Dfs2File for both.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;

namespace EvnoMex
{
    public partial class DFS2_2016r
    {
        // Dfs2 specific
        // File Name
        public string FileName;
        public string FilePath;
        /// <summary>
        /// This handle stays open after ReadHeader(false, ...) or CreateEmptyFile(..., true), and
        /// ReadMatrix and WriteMatrix both read or write through it.
        /// </summary>
        public DHI.Generic.MikeZero.DFS.IDfsFile Dfs2File;
        public DHI.Generic.MikeZero.DFS.DfsBuilder Builder;
        // Global Info
        public int dataType;
        public DfsProjection Projection;
        // Time Info
        public int nT; // # of time instances
        public double T0; // start offset in seconds
        public double dT; // time step in seconds
        public DateTime[] T;
        public DfsTemporalAxis TimeAxis;
        // Grid Info
        public int nX;
        public int nY;
        public DfsSpatialAxis GridAxis;
        // Value Info
        public float NoDataValue;
        public int nI; // # of dynamic items
        public int nIs; // # of static items
        public string[] NameI;
        public eumQuantity[] QuantityI;
        /// <summary>
        /// Display labels of the form name, item description and unit, for example "Codes (Grid
        /// Codes, integer)".
        /// </summary>
        public string[] ListI;
        public bool OkHeader;

        public int kI; // Current item   index
        public int kT; // Current time instance index
        public float[,] Values; // Current Values[y,x] of item kI at time kT
        public bool OkValues; // Values have been read or generated

/***************************
 * Constructor
 ***************************/
        public DFS2_2016r()
        {
            FileName = "";
            FilePath = "";
            // ReadHeader or CreateEmptyFile replaces this with the file's own delete value.
            NoDataValue = -1e-35f;
        }
        /// <summary>
        /// A shallow copy: the arrays, Values, the builder and the open Dfs2File are shared by
        /// reference. Changing an element of Values or closing the file therefore affects both
        /// objects.
        /// </summary>
        public DFS2_2016r Clone()
        {
            DFS2_2016r Out = new DFS2_2016r();
            Out.FileName = FileName;
            Out.FilePath = FilePath;
            Out.Dfs2File = Dfs2File;
            Out.Builder = Builder;
            Out.dataType = dataType;
            Out.Projection = Projection;

            Out.nT = nT; Out.T0 = T0; Out.dT = dT; Out.T = T;
            Out.TimeAxis = TimeAxis;
            Out.nX = nX; Out.nY = nY;
            Out.GridAxis = GridAxis;
            Out.NoDataValue = NoDataValue;
            Out.nI = nI; Out.nIs = nIs;
            Out.NameI = NameI;
            Out.QuantityI = QuantityI;
            Out.ListI = ListI;
            Out.OkHeader = OkHeader;

            Out.kI = kI; Out.kT = kT;
            Out.Values = Values;
            Out.OkValues = OkValues;

            return Out;
        }
    /***************************
    * Public Functions
    ***************************/
        // Open the file and read its header; okReadMatrix reads item kI at time kT too
        public void ReadHeader(bool okClose, bool okReadMatrix)
        {
            // Cleared first so that any failure below leaves OkHeader false. Failures include an
            // unreadable file or a file with no items, where ItemInfo[0] throws.
            OkHeader = false;
            try
            {
                Dfs2File = DfsFileFactory.DfsGenericOpen(Path.Combine(FilePath, FileName));
                IDfsFileInfo fileInfo = Dfs2File.FileInfo;
                dataType = fileInfo.DataType;
                Projection = fileInfo.Projection;
                NoDataValue = fileInfo.DeleteValueFloat;

                TimeAxis = fileInfo.TimeAxis;
                // Seconds per time unit of the axis, for example 3600 for hours, so that T0 and dT
                // are held in seconds.
                double factor = eumUtil.ConvertToBase(TimeAxis.TimeUnit, 1);
                bool okEquidistant = TimeAxis.TimeAxisType == TimeAxisType.CalendarEquidistant || TimeAxis.TimeAxisType == TimeAxisType.TimeEquidistant;
                nT = TimeAxis.NumberOfTimeSteps;
                T0 = TimeAxis.StartTimeOffset * factor;
                dT = TimeAxis.TimeStep * factor;
                T = new DateTime[nT];
                // On an equidistant axis T[i] is the start plus i*dT, so dT = 3600 and i = 2 give
                // the start plus 7200 s. Otherwise each step's own time is read from item 1 and
                // converted to seconds.
                for (int i = 0; i < nT; i++)
                    T[i] = TimeAxis.StartDateTime.AddSeconds(okEquidistant ? i * dT : Dfs2File.ReadItemTimeStep(1, i).Time * factor);

                nI = Dfs2File.ItemInfo.Length;
                nIs = 0;
                NameI = new string[nI];
                QuantityI = new eumQuantity[nI];
                ListI = new string[nI];
                for (int j = 0; j < nI; j++)
                {
                    NameI[j] = Dfs2File.ItemInfo[j].Name;
                    QuantityI[j] = Dfs2File.ItemInfo[j].Quantity;
                    ListI[j] = NameI[j] + " (" + QuantityI[j].ItemDescription + ", " + QuantityI[j].UnitAbbreviation + ")";
                }
                GridAxis = Dfs2File.ItemInfo[0].SpatialAxis;
                nX = GridAxis.XCount;
                nY = GridAxis.YCount;
                OkHeader = true;

                // This runs only once OkHeader is set, and while the file is still open, because
                // okClose is applied after it.
                if (okReadMatrix) ReadMatrix();
                if (okClose) Dfs2File.Close();
            }
            catch
            {
                OkHeader = false;
            }
        }
        public void ReadMatrix()
        {
            // kI counts items from 0, while DFS item numbers start at 1, hence kI + 1.
            IDfsItemData itemData = Dfs2File.ReadItemTimeStep(kI + 1, kT);
            Values = new float[nY, nX];
            for (int i = 0; i < nY; i++)
                for (int j = 0; j < nX; j++)
                    Values[i, j] = Convert.ToSingle(itemData.Data.GetValue(i * nX + j));
            OkValues = true;
        }
        // Distinct grid codes in Values, ascending, without the delete value
        public int[] GetGridCodesArray()
        {
            SortedSet<int> codes = new SortedSet<int>();
            // Math.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4. The set drops
            // repeats and keeps codes ascending, and a grid holding only delete values gives an
            // empty array.
            foreach (float v in Values)
                if (v != NoDataValue) codes.Add((int)Math.Round(v));
            int[] Out = new int[codes.Count];
            codes.CopyTo(Out);
            return Out;
        }

        // Create (Empty) File with the grid, projection and time axis of the header; okGetFile opens it in Dfs2File
        public bool CreateEmptyFile(string fileTitle, string appTitle, int appVersionNo,
            bool okForceOverWrite, bool okGetFile)
        {
            // Without okForceOverWrite the user is asked first. A No answer or a failed delete
            // returns false before anything is built.
            if (File.Exists(Path.Combine(FilePath, FileName)))
            {
                if (!okForceOverWrite)
                {
                    if (MessageBox.Show("Do you want to overwrite the file " + FileName + Environment.NewLine +
                        "at " + FilePath,
                        "Overwrite file notification",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                        return false;

                }
                try
                {
                    File.Delete(Path.Combine(FilePath, FileName));
                }
                catch { return false; }
            }
            // The new file takes its data type, projection, time axis and grid from the header
            // fields, so these must be filled first, for example by ReadHeader.
            Builder = DfsBuilder.Create(fileTitle, appTitle, appVersionNo);
            Builder.SetDataType(dataType);
            Builder.SetGeographicalProjection(Projection);
            Builder.SetTemporalAxis(TimeAxis);
            Builder.SetItemStatisticsType(StatType.RegularStat);

            for (int j = 0; j < nI; j++)
            {
                DfsDynamicItemBuilder dataBuilder = Builder.CreateDynamicItemBuilder();
                dataBuilder.Set(NameI[j], QuantityI[j], DfsSimpleType.Float);
                dataBuilder.SetValueType(DataValueType.Instantaneous);
                dataBuilder.SetAxis(GridAxis);
                dataBuilder.SetReferenceCoordinates(1, 2, 3);
                Builder.AddDynamicItem(dataBuilder.GetDynamicItemInfo());
            }

            try
            {
                Builder.CreateFile(Path.Combine(FilePath, FileName));
                if (okGetFile) Dfs2File = Builder.GetFile();
                // WriteMatrix masks cells with NoDataValue, so taking it from the new file makes
                // masked cells match that file's delete value.
                NoDataValue = Builder.GetFile().FileInfo.DeleteValueFloat;
                return true;
            }
            catch
            {
                return false;
            }
        }
        // Write Values as the next item of time step kT; without a verified code only the first nMaxFree x nMaxFree values
        public void WriteMatrix(bool okCodeVerified, int nMaxFree)
        {
            float[] data = new float[nY * nX];
            for (int i = 0; i < nY; i++)
                for (int j = 0; j < nX; j++)
                    data[i * nX + j] = (okCodeVerified || (i < nMaxFree && j < nMaxFree)) ? Values[i, j] : NoDataValue;
            // The time is given in the axis' own unit, so 7200 s after T[0] on an hour axis is
            // written as 2. Each call fills the next item slot, so every item of a step must be
            // written in order.
            Dfs2File.WriteItemTimeStepNext(T[kT].Subtract(T[0]).TotalSeconds / eumUtil.ConvertToBase(TimeAxis.TimeUnit, 1), data);
        }
    }
}
