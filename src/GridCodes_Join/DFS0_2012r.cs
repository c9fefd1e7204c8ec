/*
 * Wraps one DFS0 time-series file through the DHI MIKE Zero DFS library: it reads the header and
 * all item values into memory, derives per-item statistics, and resamples or extracts single
 * series from those values. It can also build a new file from the held fields and write values
 * back into it. Reading goes through ReadHeader, which leaves the file open unless asked to close
 * it, and then ReadMatrix, which fills Values[item,time] and then runs GetParam. Writing goes
 * through CreateEmptyFile, which sets the header from the fields and opens the file, and then
 * WriteMatrix or WriteValue. All of these calls share the open Dfs0File handle and the kI/kT
 * cursors, so they must be called in that order. CreateDailyAve chains these steps to turn one
 * file into a daily-average file.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;

namespace EvnoMex
{
    public partial class DFS0_2012r
    {
        // Dfs0 specific
        // File Name
        public string FileName;
        public string FilePath;
        /// <summary>
        /// Open file handle. ReadHeader, CreateEmptyFile and the read and write methods all use it,
        /// and it stays open until Close is called.
        /// </summary>
        public DHI.Generic.MikeZero.DFS.IDfsFile Dfs0File;
        public DHI.Generic.MikeZero.DFS.DfsBuilder Builder;
        // Global Info
        public int dataType;
        // Time Info
        public int nT; // # of time instances
        public double T0;
        public double dT;
        /// <summary>
        /// Absolute date and time of each of the nT steps, as built by ReadHeader. TResample
        /// assumes these are in ascending order.
        /// </summary>
        public DateTime[] T;
        public TimeAxisType TType;
        public eumUnit TUnit;
        // Value Info
        public float NoDataValue;
        public int nI; // # of time series items
        public string[] NameI;
        public eumQuantity[] QuantityI;
        public DataValueType[] DataValueTypeI;
        public string[] ListI;
        public bool OkHeader;

        /// <summary>
        /// Zero-based item index; it is passed to the DFS API as kI + 1. TResample leaves kT at its
        /// last search position.
        /// </summary>
        public int kI; // Current item   index
        public int kT; // Current time instance index
        public float Value; // of a Data item
        public bool OkValue; // Has been read ?
        /// <summary>
        /// Item-major layout [nI, nT], filled by ReadMatrix or assigned directly, as in
        /// CreateDailyAve.
        /// </summary>
        public float[,] Values; // Current Values[item,time]
        /// <summary>
        /// Set by ReadMatrix from the element type of the first value read. WriteMatrix uses it to
        /// choose between the double and float write paths.
        /// </summary>
        public bool OkDouble; // double values have been read ?
        /// <summary>
        /// When false, GetTS triggers ReadMatrix before returning a series.
        /// </summary>
        public bool OkValues; // all values for all items have been read or generated

        // Min and Max at every item
        public float[] Vmin;
        public float[] Vmax;
        /// <summary>
        /// Count of NoDataValue entries per item, filled by GetParam together with Vmin and Vmax.
        /// </summary>
        public int[] nNoData;

/***************************
 * Constructor
 ***************************/
        public DFS0_2012r()
        {
            // Leaves the object empty with OkHeader false, so that callers can fill the fields by
            // hand before CreateEmptyFile, as CreateDailyAve does.
            FileName = "";
            FilePath = "";
            Dfs0File = null;
            Builder = null;
            dataType = 0;

            nT = 0; T0 = 0;
            NoDataValue = -1e-35f;
            nI = 0;
            OkHeader = false;

            kI = 0; kT = 0; OkValue = false;
            OkValues = false;
        }
        public DFS0_2012r(string FilePath0, string FileName0, bool okClose)
        {
            FileName = FileName0;
            FilePath = FilePath0;
            Dfs0File = null;
            Builder = null;
            dataType = 0;

            nT = 0; T0 = 0;
            NoDataValue = -1e-35f;
            nI = 0;
            OkHeader = false;

            kI = 0; kT = 0; OkValue = false;
            OkValues = false;
            // Opens the file at once. Callers must check OkHeader, because a failed open is caught
            // inside ReadHeader and only clears that flag.
            ReadHeader(okClose);

        }
        public DFS0_2012r Clone()
        {
            // Shallow copy: the file handle, the builder and every array are shared by reference,
            // so changing Values in one object changes it in the other.
            DFS0_2012r Out = new DFS0_2012r();
            Out.FileName = FileName;
            Out.FilePath = FilePath;
            Out.Dfs0File = Dfs0File;
            Out.Builder = Builder;
            Out.dataType = dataType;

            Out.nT = nT; Out.T0 = T0; Out.dT = dT; Out.T = T;
            Out.TType = TType; Out.TUnit = TUnit;
            Out.NoDataValue = NoDataValue;
            Out.nI = nI;
            Out.NameI = NameI;
            Out.QuantityI = QuantityI;
            Out.DataValueTypeI = DataValueTypeI;
            Out.ListI = ListI;
            Out.OkHeader = OkHeader;

            Out.kI = kI; Out.kT = kT;
            Out.Value = Value; Out.OkValue = OkValue;
            Out.Values = Values;
            Out.OkDouble = OkDouble; Out.OkValues = OkValues;
            Out.Vmin = Vmin; Out.Vmax = Vmax;
            Out.nNoData = nNoData;

            return Out;
        }
        public void Copy(DFS0_2012r source)
        {
            FileName = source.FileName;
            FilePath = source.FilePath;
            // Like Clone, this takes the source's handle and arrays by reference rather than
            // duplicating them.
            Dfs0File = source.Dfs0File;
            Builder = source.Builder;
            dataType = source.dataType;

            nT = source.nT; 
            T0 = source.T0;
            dT = source.dT;
            T = source.T;
            TType = source.TType;
            TUnit = source.TUnit;
            NoDataValue = source.NoDataValue;
            nI = source.nI;
            NameI = source.NameI;
            QuantityI = source.QuantityI;
            DataValueTypeI = source.DataValueTypeI;
            ListI = source.ListI;
            OkHeader = source.OkHeader;

            kI = source.kI; 
            kT = source.kT; 
            Value = source.Value; 
            OkValue = source.OkValue;
            Values = source.Values; 
            OkDouble = source.OkDouble; 
            OkValues = source.OkValues;
            Vmin = source.Vmin; 
            Vmax = source.Vmax; 
            nNoData = source.nNoData;


        }
        public void Copy(DFS2_2016r source)
        {
            FileName = source.FileName;
            FilePath = source.FilePath;
            dataType = 0;

            nT = source.nT;
            T0 = source.T0;
            dT = source.dT;
            T = source.T;
            // The time axis is fixed to calendar-equidistant in seconds, whatever the source held.
            // DataValueTypeI becomes a new array of default enum values, and Values, Dfs0File and
            // Builder are not taken, so OkValues is reset.
            TType = TimeAxisType.CalendarEquidistant;
            TUnit = eumUnit.eumUsecond;
            NoDataValue = source.NoDataValue;
            nI = source.nI;
            NameI = source.NameI;
            QuantityI = source.QuantityI;
            DataValueTypeI = new DataValueType[nI];
            ListI = source.ListI;
            OkHeader = source.OkHeader;

            kI = source.kI;
            kT = source.kT;
            OkValue = false;
            OkValues = false;
        }
    /***************************
    * Public Functions
    ***************************/
        public string ToStr()
        {
            // Builds a multi-line dump of every field. The Values blocks are printed only when the
            // array size equals nI*nT, and the second block also reads Vmin, Vmax and nNoData,
            // which GetParam fills.
            string Out = "";
            int i, j;
            Out = Out + "fileName = " + FileName + Environment.NewLine;
            Out = Out + "filePath = " + FilePath + Environment.NewLine;
            if (Dfs0File == null) Out = Out + "dfs0File = null" + Environment.NewLine;
            else Out = Out + "dfs0File = NOT null" + Environment.NewLine;
            if (Builder == null) Out = Out + "builder = null" + Environment.NewLine;
            else Out = Out + "builder = NOT null" + Environment.NewLine;
            Out = Out + "Data Type = " + dataType.ToString() + Environment.NewLine;
            Out = Out + "nT = " + nT.ToString("0") + Environment.NewLine;
            Out = Out + "T0 = " + T0.ToString() + Environment.NewLine;
            Out = Out + "dT = " + dT.ToString() + Environment.NewLine;
            for (i = 0; i < nT; i++)
                Out = Out + "T[" + i.ToString("0") + "] = " + T[i].ToString(CultureInfo.CurrentCulture) + Environment.NewLine;
            Out = Out + "TType = " + TType.ToString() + Environment.NewLine;
            Out = Out + "TUnit = " + TUnit.ToString() + Environment.NewLine;
            Out = Out + "NoDataValue = " + NoDataValue.ToString() + Environment.NewLine;
            Out = Out + "nI = " + nI.ToString("0") + Environment.NewLine;
            for (j = 0; j < nI; j++)
            {
                Out = Out + "NameI[" + j.ToString("0") + "] = " + NameI[j] + Environment.NewLine;
                Out = Out + "QuantityI[" + j.ToString("0") + "] = " + QuantityI[j].ItemDescription + "," + QuantityI[j].UnitDescription + Environment.NewLine;
                Out = Out + "TypeI[" + j.ToString("0") + "] = " + DataValueTypeI[j] + Environment.NewLine;
            }
            Out = Out + "OkHeader = " + OkHeader.ToString() + Environment.NewLine;
            if (Values != null && Values.Length == (nI*nT))
            {
                for (j = 0; j < nI; j++)
                    for (i = 0; i < nT; i++)
                        Out = Out + "ValuesF[" + j.ToString("0") + "," + i.ToString("0") + "] = " + Values[j, i].ToString() + Environment.NewLine;
            }
            else Out = Out + "ValuesF = null" + Environment.NewLine;
            if (Values != null && Values.Length == (nI * nT))
            {
                for (j = 0; j < nI; j++)
                {
                    for (i = 0; i < nT; i++)
                        Out = Out + "Values[" + j.ToString("0") + "," + i.ToString("0") + "] = " + Values[j, i].ToString() + Environment.NewLine;
                    Out = Out + "Vmin[" + j.ToString("0") + "] = " + Vmin[j].ToString() + Environment.NewLine;
                    Out = Out + "Vmax[" + j.ToString("0") + "] = " + Vmax[j].ToString() + Environment.NewLine;
                    Out = Out + "nNoData[" + j.ToString("0") + "] = " + nNoData[j].ToString("0") + Environment.NewLine;
                }
            }
            else Out = Out + "ValuesD = null" + Environment.NewLine;
            Out = Out + "OkDouble = " + OkDouble.ToString() + Environment.NewLine;
            Out = Out + "OkValues = " + OkValues.ToString() + Environment.NewLine; 
            return Out;
        }

        // Open the file and read its header; the file stays open for ReadMatrix unless okClose
        public void ReadHeader(bool okClose)
        {
            // The flag stays false if any step below throws, because the catch swallows the
            // exception.
            OkHeader = false;
            try
            {
                Dfs0File = DfsFileFactory.DfsGenericOpen(Path.Combine(FilePath, FileName));
                IDfsFileInfo fileInfo = Dfs0File.FileInfo;
                dataType = fileInfo.DataType;
                NoDataValue = fileInfo.DeleteValueFloat;

                DfsTemporalAxis timeAxis = fileInfo.TimeAxis;
                TType = timeAxis.TimeAxisType;
                TUnit = timeAxis.TimeUnit;
                // T0 is the axis start offset in TUnit. It is kept for rebuilding the axis in
                // CreateEmptyFile but is not added into T below.
                T0 = timeAxis.StartTimeOffset;
                dT = timeAxis.TimeStep;
                nT = timeAxis.NumberOfTimeSteps;
                // Number of seconds in one TUnit. For example, with minutes the factor is 60, so
                // with dT = 15 the time T[2] is the start plus 2*15*60 = 1800 s.
                double factor = eumUtil.ConvertToBase(TUnit, 1);
                bool okEquidistant = (TType == TimeAxisType.CalendarEquidistant) || (TType == TimeAxisType.TimeEquidistant);
                T = new DateTime[nT];
                for (int i = 0; i < nT; i++)
                    T[i] = timeAxis.StartDateTime.AddSeconds((okEquidistant ? i * dT : Dfs0File.ReadItemTimeStep(1, i).Time) * factor);

                nI = Dfs0File.ItemInfo.Length;
                NameI = new string[nI];
                QuantityI = new eumQuantity[nI];
                DataValueTypeI = new DataValueType[nI];
                ListI = new string[nI];
                for (int j = 0; j < nI; j++)
                {
                    NameI[j] = Dfs0File.ItemInfo[j].Name;
                    QuantityI[j] = Dfs0File.ItemInfo[j].Quantity;
                    DataValueTypeI[j] = Dfs0File.ItemInfo[j].ValueType;
                    // Display label made of the item name, its quantity description and its unit
                    // abbreviation.
                    ListI[j] = NameI[j] + " (" + QuantityI[j].ItemDescription + ", " + QuantityI[j].UnitAbbreviation + ")";
                }
                OkHeader = true;
                // With okClose false, the file stays open so that ReadMatrix or ReadValue can
                // follow on the same handle.
                if (okClose) Close();
            }
            catch
            {
                OkHeader = false;
            }
        }
        public void ReadValue()
        {
            // Reads one value at item kI and step kT. The DFS item numbers are one-based, hence
            // the kI + 1.
            IDfsItemData itemData = Dfs0File.ReadItemTimeStep(kI + 1, kT);
            Value = Convert.ToSingle(itemData.Data.GetValue(0));
            if (float.IsNaN(Value)) Value = NoDataValue;
            OkValue = true;
        }
        /// <summary>
        /// Reads every value in sequence with ReadItemTimeStepNext, all items for step 0, then all
        /// items for step 1, and so on. That is why the loop is time-outer and item-inner. The file
        /// must therefore be open, from ReadHeader(false), and positioned at the start.
        /// </summary>
        public string ReadMatrix()
        {
            string Out = "";
            Values = new float[nI, nT];
            bool okFindType = true;

            for (int n = 0; n < nT; n++)
                for (int m = 0; m < nI; m++)
                {
                    if (okFindType)
                    {
                        IDfsItemData itemData = Dfs0File.ReadItemTimeStepNext();
                        if (n == 0 && m == 0)
                        {
                            // The storage type is decided from the first value read, and OkDouble
                            // is set from it. All values are still stored as float.
                            Type elementType = itemData.Data.GetType().GetElementType();
                            if (elementType == typeof(double))
                            {
                                OkDouble = true;
                                Out = "Dfs0 data of type = double." + Environment.NewLine;
                            }
                            else if (elementType == typeof(float))
                            { 
                                OkDouble = false;
                                Out = "Dfs0 data of type = float." + Environment.NewLine;
                            }
                            else
                            { 
                                Out = "Dfs0 data of type = " + elementType + " is not recognized"; 
                                // For an unrecognised type, the remaining iterations skip reading,
                                // so the rest of Values stays 0. GetParam is skipped and OkValues
                                // ends false.
                                okFindType = false;
                            }
                        }
                        Values[m, n] = Convert.ToSingle(itemData.Data.GetValue(0));
                        // NaN from the file is mapped to NoDataValue so that later == tests catch
                        // it.
                        if (float.IsNaN(Values[m, n])) Values[m, n] = NoDataValue;
                    }
                }
            if (okFindType) GetParam();
            OkValues = okFindType;
            return Out;
        }
        public float[] GetTS(bool okConvertToBase)
        {
            // The result starts from Math1D.Uniform(nT, NoDataValue) and is returned as it is when
            // kI is out of range, after the error dialog.
            float[] Out = Math1D.Uniform(nT, NoDataValue);
            if (kI < nI)
            {
                // With okConvertToBase, each value is multiplied by the item unit's base factor.
                // No-data entries keep their marker value unscaled, so they can still be
                // recognised.
                float factor = okConvertToBase ? (float)eumUtil.ConvertToBase(QuantityI[kI].Unit, 1) : 1;
                if (!OkValues) ReadMatrix();
                for (int i = 0; i < nT; i++)
                {
                    Out[i] = Values[kI, i];
                    if (Out[i] != NoDataValue) Out[i] *= factor;
                }
            }
            else
                MessageBox.Show
                    ("Error while trying to access item # " + (kI+1).ToString() + " in file '" + FileName +
                    "' with a total of " + nI.ToString() + " items.",
                    "Error notification",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            return Out;
        }
        public void GetTSValid(bool okConvertToBase, out DateTime[] T1, out float[] X1, out int nT1)
        {
            // Passes the series, T and the no-data marker to Math1D.DeleteRepeated, which returns
            // the count and the output arrays.
            nT1 = Math1D.DeleteRepeated(GetTS(okConvertToBase), T, NoDataValue, out X1, out T1);
        }
        // Close file
        public void Close()
        {
            if (Dfs0File != null)
            {
                try
                {
                    // Errors on close are ignored. Dfs0File keeps its reference afterwards.
                    Dfs0File.Close();
                }
                catch { }
            }
        }
        public void GetParam()
        {
            // Fresh arrays start at 0, so an item whose values are all no-data reports Vmin = Vmax
            // = 0.
            Vmin = new float[nI];
            Vmax = new float[nI];
            nNoData = new int[nI];
            int nn;
            for (int i = 0; i < nI; i++)
            {
                nn = 0;
                for (int j = 0; j < nT; j++)
                {
                    if (Values[i, j] == NoDataValue) nNoData[i]++;
                    else
                    {
                        nn++;
                        // The first valid value seeds both extremes. For example, item values [3,
                        // NoData, 1, 5] give nNoData 1, Vmin 1 and Vmax 5.
                        if (nn == 1) { Vmin[i] = Values[i, j]; Vmax[i] = Values[i, j]; }
                        else
                        {
                            if (Vmin[i] > Values[i, j]) Vmin[i] = Values[i, j];
                            if (Vmax[i] < Values[i, j]) Vmax[i] = Values[i, j];
                        }
                    }
                }
            }
        }

        // Create (Empty) File
        public bool CreateEmptyFile(string fileTitle, string appTitle, int appVersionNo, 
            bool okForceOverWrite)
        {
            if (File.Exists(Path.Combine(FilePath, FileName)))
            {
                // Unless forced, the user is asked before an existing file is replaced. Answering
                // No, or a failed delete, returns false without building anything.
                if (!okForceOverWrite)
                {
                    if (MessageBox.Show("Do you want to overwrite the file " + FileName + Environment.NewLine +
                        "at " + FilePath,
                        "Overwrite file notification",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information)== DialogResult.No)
                        return false;

                }
                try
                {
                    File.Delete(Path.Combine(FilePath, FileName));
                }
                catch { return false; }
            }
            DfsFactory factory = new DfsFactory();
            Builder = DfsBuilder.Create(fileTitle, appTitle, appVersionNo);
            Builder.SetDataType(dataType);
            Builder.SetGeographicalProjection(factory.CreateProjectionUndefined());
            // The temporal axis is rebuilt from TType, TUnit, T0, dT and T[0]. The
            // calendar-equidistant case needs T to hold at least one entry.
            if (TType == TimeAxisType.CalendarEquidistant)
                Builder.SetTemporalAxis(factory.CreateTemporalEqCalendarAxis(TUnit, T[0], T0, dT));
            else if (TType == TimeAxisType.CalendarNonEquidistant)
                Builder.SetTemporalAxis(factory.CreateTemporalNonEqCalendarAxis(TUnit, T[0]));
            else if (TType == TimeAxisType.TimeEquidistant)
                Builder.SetTemporalAxis(factory.CreateTemporalEqTimeAxis(TUnit, T0, dT));
            else if (TType == TimeAxisType.TimeNonEquidistant)
                Builder.SetTemporalAxis(factory.CreateTemporalNonEqTimeAxis(TUnit));
            else
                return false; // Not supported yet

            Builder.SetItemStatisticsType(StatType.RegularStat);

            // Create an empty dynamic item
            for (int j = 0; j < nI; j++)
            {
                DfsDynamicItemBuilder dataBuilder = Builder.CreateDynamicItemBuilder();
                // Every item is declared as float with a zero-dimensional equidistant axis.
                dataBuilder.Set(NameI[j], QuantityI[j], DfsSimpleType.Float);
                dataBuilder.SetValueType(DataValueTypeI[j]);
                dataBuilder.SetAxis(factory.CreateAxisEqD0());
                dataBuilder.SetReferenceCoordinates(1, 2, 3);
                Builder.AddDynamicItem(dataBuilder.GetDynamicItemInfo());
            }

            try
            {
                Builder.CreateFile(Path.Combine(FilePath, FileName));
                // On success the new file is left open on Dfs0File for WriteMatrix or WriteValue.
                Dfs0File = Builder.GetFile();

                // Take the delete value of the new file as the no-data value
                IDfsFileInfo fileinfo = Dfs0File.FileInfo;
                // NoDataValue is replaced here, so values written afterwards use the new file's
                // own marker.
                NoDataValue = fileinfo.DeleteValueFloat;
                return true;
            }
            catch
            {
                return false;
            }
        }
        // Write to Dfs0 file
        public void WriteValue()
        {
            // Writes Value as the next item-step. Calls must follow the same time-outer,
            // item-inner order the file expects, and the time passed is kT*dT.
            Array WriteData = new float[1];
            WriteData.SetValue(Value, 0);
            Dfs0File.WriteItemTimeStepNext(kT*dT, WriteData);
        }
        public void WriteMatrix(bool okCodeVerified, int nIMaxFree, int nTMaxFree)
        {
            // For equidistant time axes the time values passed to WriteItemTimeStepNext()
            // are not used so we'll put a 0.
            bool Calendar = (TType == TimeAxisType.CalendarEquidistant) ||
                            (TType == TimeAxisType.TimeEquidistant);
            if (OkDouble) // Double Variables
            {
                double[] WriteDataD = new double[1];
                for (int i = 0; i < nT; i++)
                    for (int j = 0; j < nI; j++)
                    {
                        double v = Values[j, i];
                        // Values for items at or beyond nIMaxFree, or steps at or beyond
                        // nTMaxFree, are written as NoDataValue unless okCodeVerified is true. For
                        // example, with limits 2 and 10, item j = 2 or step i = 10 is replaced.
                        // NaN and infinities are also written as NoDataValue.
                        if ((okCodeVerified || (j < nIMaxFree && i < nTMaxFree)) &&
                            !double.IsNaN(v) && !double.IsInfinity(v))
                            WriteDataD[0] = v;
                        else
                            WriteDataD[0] = NoDataValue;
                        if (Calendar)
                            Dfs0File.WriteItemTimeStepNext(0, WriteDataD);
                        else
                            Dfs0File.WriteItemTimeStepNext((T[i].Subtract(T[0])).TotalSeconds / eumUtil.ConvertToBase(TUnit, 1), WriteDataD);
                    }
            }
            else // Float Variables
            {
                float[] WriteDataF = new float[1];
                for (int i = 0; i < nT; i++)
                    for (int j = 0; j < nI; j++)
                    {
                        float v = Values[j, i];
                        if ((okCodeVerified || (j < nIMaxFree && i < nTMaxFree)) &&
                            !float.IsNaN(v) && !float.IsInfinity(v))
                            WriteDataF[0] = v;
                        else
                            WriteDataF[0] = NoDataValue;
                        if (Calendar)
                            Dfs0File.WriteItemTimeStepNext(0, WriteDataF);
                        else
                            Dfs0File.WriteItemTimeStepNext((T[i].Subtract(T[0])).TotalSeconds / eumUtil.ConvertToBase(TUnit, 1), WriteDataF);
                    }
            }
        }

        public static bool CreateDailyAve(string sP, string sF, string sFda, 
            bool okCodeVerified, int nIMaxFree, int nTMaxFree)
        {
            // The source is opened with the file left open so that ReadMatrix can read it, then it
            // is closed before the output is written.
            DFS0_2012r DFS0 = new DFS0_2012r(sP, sF, false);
            if (!DFS0.OkHeader) { DFS0.Close(); return false; }
            DFS0.ReadMatrix();
            DFS0.Close();
            if (!DFS0.OkValues) return false;

            DFS0_2012r DFSda = new DFS0_2012r();
            // dT is one day expressed in the source's time unit. For example, seconds give 86400
            // and hours give 24. T is assigned here but is overwritten by the DailyAverage output
            // below.
            DFSda.FileName = sFda; DFSda.FilePath = sP; DFSda.T0 = DFS0.T0; DFSda.dT = 86400 / eumUtil.ConvertToBase(DFS0.TUnit, 1); DFSda.T = DFS0.T;
            DFSda.TType = DFS0.TType; DFSda.TUnit = DFS0.TUnit; DFSda.NoDataValue = DFS0.NoDataValue; DFSda.nI = DFS0.nI;
            DFSda.NameI = DFS0.NameI; DFSda.QuantityI = DFS0.QuantityI; DFSda.DataValueTypeI = DFS0.DataValueTypeI; DFSda.ListI = DFS0.ListI;
            DFSda.OkHeader = true;
            DFSda.OkDouble = DFS0.OkDouble;
            // The new step count, the averaged values and their times all come from
            // Math1D.DailyAverage applied to the source values.
            DFSda.nT = Math1D.DailyAverage(DFS0.Values, DFS0.T, DFS0.NoDataValue, out DFSda.Values, out DFSda.T);
            DFSda.OkValues = true;
            // Overwrite is forced, so no dialog appears. dataType stays at the new object's
            // default of 0.
            if (DFSda.CreateEmptyFile("Daily Average", "DFS0_2012r", 1, true)) // Write Dfs0 header of data that was read
            {
                DFSda.WriteMatrix(okCodeVerified, nIMaxFree, nTMaxFree);
                // Only the output file is closed here. The source was closed earlier.
                DFSda.Dfs0File.Close();
            }
            else return false;
            return true;
        }

        public float[,] TResample(DateTime[] TOut)
        {
            // Builds an [nI, TOut.Length] matrix by bracketing each requested time between T[kT]
            // and T[kT+1] and passing those two points to Math0D.Interpolate. The kT field is used
            // as the search cursor.
            int nTOut = TOut.Length;
            float[,] Out = new float[nI, nTOut];
            for (int i = 0; i < nI; i++)
            {
                // The cursor restarts for each item and only moves forward, so TOut must be in
                // ascending order for the bracket search to find the right interval.
                kT = 0;
                for (int j = 0; j < nTOut; j++)
                {
                    // Requested times outside the range T[0] to T[nT−1] get NoDataValue.
                    if ((TOut[j] < T[0]) || (TOut[j] > T[nT - 1])) Out[i, j] = NoDataValue;
                    else
                    {
                        while ((kT < nT - 1) && (T[kT + 1] < TOut[j])) kT++;
                        // If either bracketing value is no-data, the result is no-data. Math.Min
                        // keeps the index in range when kT has reached the last step.
                        if ((Values[i,kT] == NoDataValue) || (Values[i,Math.Min(kT+1, nT-1)] == NoDataValue))
                            Out[i, j] = NoDataValue;
                        else
                        {
                            // Exact matches take the stored value directly. This also covers a
                            // request equal to the final time, where kT + 1 would not exist.
                            if (TOut[j] == T[kT]) Out[i, j] = Values[i, kT];
                            else if (TOut[j] == T[kT + 1]) Out[i, j] = Values[i, kT+1];
                            else Out[i, j] = (float)Math0D.Interpolate(TOut[j],
                                T[kT], Values[i, kT], T[kT + 1], Values[i, kT + 1]);
                        }
                    }
                }
            }
            return Out;
        }
    }
}
