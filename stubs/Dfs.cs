// Stand-in for DHI's MIKE Zero libraries (DHI.Generic.MikeZero.DFS): not DHI's code, and not DHI's
// file format. A file holds a header (titles, data type, delete value, projection, time axis, items)
// and then, for each time step, each item in order as a record: its time, then its values.
using System;
using System.Collections.Generic;
using System.IO;
using DHI.Generic.MikeZero.DFS.dfs123;

namespace DHI.Generic.MikeZero.DFS
{
    public enum TimeAxisType { Undefined, TimeEquidistant, TimeNonEquidistant, CalendarEquidistant, CalendarNonEquidistant }
    public enum DataValueType { Instantaneous, Accumulated, StepAccumulated, MeanStepBackward, MeanStepForward }
    public enum StatType { NoStat, RegularStat, LargeStat }
    public enum DfsSimpleType { Float, Double }

    public class DfsProjection
    {
        public string WKTString { get; set; }
    }

    public class DfsTemporalAxis
    {
        public TimeAxisType TimeAxisType { get; set; }
        public eumUnit TimeUnit { get; set; }
        public DateTime StartDateTime { get; set; }
        public double StartTimeOffset { get; set; }
        public double TimeStep { get; set; }
        public int NumberOfTimeSteps { get; set; }
    }

    // Equidistant axis: one value (XCount = YCount = 1) or a 2D grid
    public class DfsSpatialAxis
    {
        public eumUnit AxisUnit { get; set; }
        public int XCount { get; set; }
        public int YCount { get; set; }
        public double X0 { get; set; }
        public double Y0 { get; set; }
        public double Dx { get; set; }
        public double Dy { get; set; }
    }

    public class DfsDynamicItemInfo
    {
        public string Name { get; set; }
        public eumQuantity Quantity { get; set; }
        public DfsSimpleType DataType { get; set; }
        public DataValueType ValueType { get; set; }
        public DfsSpatialAxis SpatialAxis { get; set; }
        public float[] ReferenceCoordinates { get; set; }
    }

    public interface IDfsItemData
    {
        Array Data { get; }
        double Time { get; }
    }

    public interface IDfsFileInfo
    {
        string FileTitle { get; }
        int DataType { get; }
        float DeleteValueFloat { get; }
        DfsProjection Projection { get; }
        DfsTemporalAxis TimeAxis { get; }
    }

    public interface IDfsFile
    {
        IDfsFileInfo FileInfo { get; }
        DfsDynamicItemInfo[] ItemInfo { get; }
        IDfsItemData ReadItemTimeStep(int itemNumber, int timestepIndex);
        IDfsItemData ReadItemTimeStepNext();
        void WriteItemTimeStepNext(double time, Array data);
        void Close();
    }

    /// <summary>
    /// Offers only an undefined projection, the four temporal axes and the D0 and equidistant 2D
    /// spatial axes, whereas DHI's factory also builds projections from a WKT string and further
    /// axes such as equidistant 1D and 3D ones.
    /// </summary>
    public class DfsFactory
    {
        public DfsProjection CreateProjectionUndefined()
        {
            return new DfsProjection { WKTString = "NON-UTM" };
        }
        public DfsTemporalAxis CreateTemporalEqCalendarAxis(eumUnit timeUnit, DateTime start, double startTimeOffset, double timeStep)
        {
            return new DfsTemporalAxis { TimeAxisType = TimeAxisType.CalendarEquidistant, TimeUnit = timeUnit, StartDateTime = start, StartTimeOffset = startTimeOffset, TimeStep = timeStep };
        }
        public DfsTemporalAxis CreateTemporalNonEqCalendarAxis(eumUnit timeUnit, DateTime start)
        {
            return new DfsTemporalAxis { TimeAxisType = TimeAxisType.CalendarNonEquidistant, TimeUnit = timeUnit, StartDateTime = start };
        }
        public DfsTemporalAxis CreateTemporalEqTimeAxis(eumUnit timeUnit, double startTimeOffset, double timeStep)
        {
            return new DfsTemporalAxis { TimeAxisType = TimeAxisType.TimeEquidistant, TimeUnit = timeUnit, StartTimeOffset = startTimeOffset, TimeStep = timeStep };
        }
        public DfsTemporalAxis CreateTemporalNonEqTimeAxis(eumUnit timeUnit)
        {
            return new DfsTemporalAxis { TimeAxisType = TimeAxisType.TimeNonEquidistant, TimeUnit = timeUnit };
        }
        public DfsSpatialAxis CreateAxisEqD0()
        {
            return new DfsSpatialAxis { XCount = 1, YCount = 1 };
        }
        public DfsSpatialAxis CreateAxisEqD2(eumUnit axisUnit, int xCount, double x0, double dx, int yCount, double y0, double dy)
        {
            return new DfsSpatialAxis { AxisUnit = axisUnit, XCount = xCount, X0 = x0, Dx = dx, YCount = yCount, Y0 = y0, Dy = dy };
        }
    }

    public class DfsDynamicItemBuilder
    {
        private DfsDynamicItemInfo _info = new DfsDynamicItemInfo();

        public void Set(string name, eumQuantity quantity, DfsSimpleType dataType)
        {
            _info.Name = name;
            _info.Quantity = quantity;
            _info.DataType = dataType;
        }
        public void SetValueType(DataValueType valueType) { _info.ValueType = valueType; }
        public void SetAxis(DfsSpatialAxis axis) { _info.SpatialAxis = axis; }
        /// <summary>
        /// These coordinates stay in memory only: Create never writes them, so a reopened file has
        /// null here, whereas DHI's format stores them with the item.
        /// </summary>
        public void SetReferenceCoordinates(float x, float y, float z) { _info.ReferenceCoordinates = new float[] { x, y, z }; }
        public DfsDynamicItemInfo GetDynamicItemInfo() { return _info; }
    }

    public class DfsBuilder
    {
        private Dfs123File _file = new Dfs123File();
        private List<DfsDynamicItemInfo> _items = new List<DfsDynamicItemInfo>();

        public static DfsBuilder Create(string fileTitle, string appTitle, int appVersionNo)
        {
            DfsBuilder Out = new DfsBuilder();
            Out._file.FileTitle = fileTitle;
            Out._file.ApplicationTitle = appTitle;
            Out._file.ApplicationVersion = appVersionNo;
            return Out;
        }
        public void SetDataType(int dataType) { _file.DataType = dataType; }
        public void SetGeographicalProjection(DfsProjection projection) { _file.Projection = projection; }
        public void SetTemporalAxis(DfsTemporalAxis timeAxis) { _file.TimeAxis = timeAxis; }
        // The stand-in keeps no item statistics
        public void SetItemStatisticsType(StatType statType) { }
        public DfsDynamicItemBuilder CreateDynamicItemBuilder() { return new DfsDynamicItemBuilder(); }
        public void AddDynamicItem(DfsDynamicItemInfo item) { _items.Add(item); }
        /// <summary>
        /// Nothing is checked before writing, so an unset projection or time axis shows up as a
        /// NullReferenceException from Create, while DHI's builder validates its settings and
        /// throws on missing ones.
        /// </summary>
        public void CreateFile(string fileName)
        {
            _file.ItemInfo = _items.ToArray();
            _file.Create(fileName);
        }
        public IDfsFile GetFile() { return _file; }
    }

    public static class DfsFileFactory
    {
        public static IDfsFile DfsGenericOpen(string fileName)
        {
            Dfs123File Out = new Dfs123File();
            Out.Open(fileName);
            return Out;
        }
    }
}

namespace DHI.Generic.MikeZero.DFS.dfs123
{
    public class Dfs123File : IDfsFile, IDfsFileInfo
    {
        private const string Magic = "MIKE Zero stand-in dfs 1";
        private FileStream _stream;
        private long _dataStart;
        private int _next; // next record: time step * items + item

        private class ItemData : IDfsItemData
        {
            public Array Data { get; set; }
            public double Time { get; set; }
        }

        public string FileTitle { get; set; }
        public string ApplicationTitle { get; set; }
        public int ApplicationVersion { get; set; }
        public int DataType { get; set; }
        public float DeleteValueFloat { get; set; } = 1e-35f;
        public DfsProjection Projection { get; set; }
        public DfsTemporalAxis TimeAxis { get; set; }
        public DfsDynamicItemInfo[] ItemInfo { get; set; }
        public IDfsFileInfo FileInfo { get { return this; } }

        internal void Create(string fileName)
        {
            _stream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
            BinaryWriter w = new BinaryWriter(_stream);
            w.Write(Magic); w.Write(FileTitle); w.Write(ApplicationTitle); w.Write(ApplicationVersion);
            w.Write(DataType); w.Write(DeleteValueFloat); w.Write(Projection.WKTString);
            w.Write((int)TimeAxis.TimeAxisType); w.Write((int)TimeAxis.TimeUnit); w.Write(TimeAxis.StartDateTime.Ticks);
            w.Write(TimeAxis.StartTimeOffset); w.Write(TimeAxis.TimeStep);
            w.Write(ItemInfo.Length);
            foreach (DfsDynamicItemInfo item in ItemInfo)
            {
                w.Write(item.Name); w.Write((int)item.Quantity.Item); w.Write((int)item.Quantity.Unit);
                w.Write((int)item.DataType); w.Write((int)item.ValueType);
                DfsSpatialAxis a = item.SpatialAxis;
                w.Write((int)a.AxisUnit); w.Write(a.XCount); w.Write(a.YCount); w.Write(a.X0); w.Write(a.Y0); w.Write(a.Dx); w.Write(a.Dy);
            }
            w.Flush();
            _dataStart = _stream.Position;
            _next = 0;
        }

        internal void Open(string fileName)
        {
            _stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            try
            {
                BinaryReader r = new BinaryReader(_stream);
                if (r.ReadString() != Magic) throw new InvalidDataException(fileName + " is not a dfs file");
                FileTitle = r.ReadString(); ApplicationTitle = r.ReadString(); ApplicationVersion = r.ReadInt32();
                DataType = r.ReadInt32(); DeleteValueFloat = r.ReadSingle();
                Projection = new DfsProjection { WKTString = r.ReadString() };
                TimeAxis = new DfsTemporalAxis { TimeAxisType = (TimeAxisType)r.ReadInt32(), TimeUnit = (eumUnit)r.ReadInt32(),
                    StartDateTime = new DateTime(r.ReadInt64()), StartTimeOffset = r.ReadDouble(), TimeStep = r.ReadDouble() };
                ItemInfo = new DfsDynamicItemInfo[r.ReadInt32()];
                for (int i = 0; i < ItemInfo.Length; i++)
                {
                    ItemInfo[i] = new DfsDynamicItemInfo { Name = r.ReadString(), Quantity = new eumQuantity((eumItem)r.ReadInt32(), (eumUnit)r.ReadInt32()),
                        DataType = (DfsSimpleType)r.ReadInt32(), ValueType = (DataValueType)r.ReadInt32() };
                    ItemInfo[i].SpatialAxis = new DfsSpatialAxis { AxisUnit = (eumUnit)r.ReadInt32(), XCount = r.ReadInt32(), YCount = r.ReadInt32(),
                        X0 = r.ReadDouble(), Y0 = r.ReadDouble(), Dx = r.ReadDouble(), Dy = r.ReadDouble() };
                }
                _dataStart = _stream.Position;
                long stepSize = 0;
                for (int i = 0; i < ItemInfo.Length; i++) stepSize += RecordSize(i);
                TimeAxis.NumberOfTimeSteps = stepSize > 0 ? (int)((_stream.Length - _dataStart) / stepSize) : 0;
                _next = 0;
            }
            catch (Exception e)
            {
                _stream.Dispose();
                throw new InvalidDataException(fileName + " is not a dfs file", e);
            }
        }

        private long RecordSize(int item)
        {
            DfsDynamicItemInfo info = ItemInfo[item];
            return 8 + (long)info.SpatialAxis.XCount * info.SpatialAxis.YCount * (info.DataType == DfsSimpleType.Double ? 8 : 4);
        }

        // Seek to the record of an item (from 0) at a time step
        private void Seek(int item, int timestepIndex)
        {
            long position = _dataStart;
            for (int i = 0; i < ItemInfo.Length; i++) position += (i < item ? timestepIndex + 1 : timestepIndex) * RecordSize(i);
            _stream.Position = position;
        }

        private IDfsItemData Read(int item, int timestepIndex)
        {
            if (item < 0 || item >= ItemInfo.Length || timestepIndex < 0 || timestepIndex >= TimeAxis.NumberOfTimeSteps)
                throw new ArgumentOutOfRangeException("item " + (item + 1) + ", time step " + timestepIndex);
            Seek(item, timestepIndex);
            BinaryReader r = new BinaryReader(_stream);
            ItemData Out = new ItemData { Time = r.ReadDouble() };
            int n = ItemInfo[item].SpatialAxis.XCount * ItemInfo[item].SpatialAxis.YCount;
            if (ItemInfo[item].DataType == DfsSimpleType.Double)
            {
                double[] data = new double[n];
                for (int i = 0; i < n; i++) data[i] = r.ReadDouble();
                Out.Data = data;
            }
            else
            {
                float[] data = new float[n];
                for (int i = 0; i < n; i++) data[i] = r.ReadSingle();
                Out.Data = data;
            }
            return Out;
        }

        // Item numbers from 1; does not move the position of ReadItemTimeStepNext
        public IDfsItemData ReadItemTimeStep(int itemNumber, int timestepIndex)
        {
            return Read(itemNumber - 1, timestepIndex);
        }

        public IDfsItemData ReadItemTimeStepNext()
        {
            // Past the last record this stub throws ArgumentOutOfRangeException from Read, whereas
            // DHI's library returns null at the end of the data.
            IDfsItemData Out = Read(_next % ItemInfo.Length, _next / ItemInfo.Length);
            _next++;
            return Out;
        }

        // Values are stored as the item's simple type
        public void WriteItemTimeStepNext(double time, Array data)
        {
            int item = _next % ItemInfo.Length;
            BinaryWriter w = new BinaryWriter(_stream);
            _stream.Position = _stream.Length;
            w.Write(time);
            for (int i = 0; i < data.Length; i++)
            {
                if (ItemInfo[item].DataType == DfsSimpleType.Double) w.Write(Convert.ToDouble(data.GetValue(i)));
                else w.Write(Convert.ToSingle(data.GetValue(i)));
            }
            w.Flush();
            _next++;
        }

        public void Close()
        {
            if (_stream != null) _stream.Dispose();
        }
    }
}
