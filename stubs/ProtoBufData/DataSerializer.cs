// Stand-in for ProtoBuf.Data: DataSets read from a stream of protocol buffers,
// with protobuf-net doing the encoding. One message holds every DataSet (name, tables, columns
// with their types, rows) and a block of extended-property bytes.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using ProtoBuf;

namespace ProtoBuf.Data
{
    /// <summary>
    /// The DataSets of one message and the extended-property bytes sent with them.
    /// </summary>
    public class ProbuferDataSetContainer
    {
        public List<DataSet> mDataSets = new List<DataSet>();
        public byte[] ExtendedProperties;
    }

    public static class DataSerializer
    {
        /// <summary>
        /// Reads one message; rows come back unchanged (accepted).
        /// </summary>
        public static ProbuferDataSetContainer DeserializeDataSets(Stream stream)
        {
            ContainerMessage wMessage = Serializer.Deserialize<ContainerMessage>(stream);
            ProbuferDataSetContainer wContainer = new ProbuferDataSetContainer { ExtendedProperties = wMessage.ExtendedProperties };
            foreach (DataSetMessage wDataSetMessage in wMessage.DataSets)
            {
                DataSet wDataSet = new DataSet(wDataSetMessage.Name);
                foreach (TableMessage wTableMessage in wDataSetMessage.Tables)
                {
                    DataTable wTable = wDataSet.Tables.Add(wTableMessage.Name);
                    foreach (ColumnMessage wColumn in wTableMessage.Columns)
                    {
                        wTable.Columns.Add(wColumn.Name, Type.GetType(wColumn.Type) ?? typeof(string));
                    }
                    foreach (RowMessage wRowMessage in wTableMessage.Rows)
                    {
                        object[] wValues = new object[wTable.Columns.Count];
                        for (int i = 0; i < wValues.Length && i < wRowMessage.Values.Count; i++)
                        {
                            wValues[i] = wRowMessage.Values[i].To(wTable.Columns[i].DataType);
                        }
                        wTable.Rows.Add(wValues);
                    }
                }
                wDataSet.AcceptChanges();
                wContainer.mDataSets.Add(wDataSet);
            }
            return wContainer;
        }
    }

    [ProtoContract]
    internal class ContainerMessage
    {
        [ProtoMember(1)] public List<DataSetMessage> DataSets = new List<DataSetMessage>();
        [ProtoMember(2)] public byte[] ExtendedProperties;
    }

    [ProtoContract]
    internal class DataSetMessage
    {
        [ProtoMember(1)] public string Name;
        [ProtoMember(2)] public List<TableMessage> Tables = new List<TableMessage>();
    }

    [ProtoContract]
    internal class TableMessage
    {
        [ProtoMember(1)] public string Name;
        [ProtoMember(2)] public List<ColumnMessage> Columns = new List<ColumnMessage>();
        [ProtoMember(3)] public List<RowMessage> Rows = new List<RowMessage>();
    }

    [ProtoContract]
    internal class ColumnMessage
    {
        [ProtoMember(1)] public string Name;
        [ProtoMember(2)] public string Type;
    }

    [ProtoContract]
    internal class RowMessage
    {
        [ProtoMember(1)] public List<ValueMessage> Values = new List<ValueMessage>();
    }

    /// <summary>
    /// One cell: null, text, a whole number, a floating number, a flag or bytes. Dates and
    /// times travel as ticks; decimals, GUIDs and other types as invariant text.
    /// </summary>
    [ProtoContract]
    internal class ValueMessage
    {
        [ProtoMember(1)] public bool IsNull;
        [ProtoMember(2)] public string Text;
        [ProtoMember(3)] public long Whole;
        [ProtoMember(4)] public double Real;
        [ProtoMember(5)] public bool Flag;
        [ProtoMember(6)] public byte[] Bytes;

        public object To(Type aType)
        {
            if (IsNull)
            {
                return DBNull.Value;
            }
            switch (Type.GetTypeCode(aType))
            {
                case TypeCode.Boolean: return Flag;
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64: return Convert.ChangeType(Whole, aType);
                case TypeCode.Single:
                case TypeCode.Double: return Convert.ChangeType(Real, aType);
                case TypeCode.DateTime: return DateTime.FromBinary(Whole);
                case TypeCode.String: return Text ?? "";
            }
            if (aType == typeof(byte[]))
            {
                return Bytes ?? new byte[0];
            }
            if (aType == typeof(TimeSpan))
            {
                return new TimeSpan(Whole);
            }
            if (aType == typeof(Guid))
            {
                return new Guid(Text);
            }
            return Convert.ChangeType(Text, aType, CultureInfo.InvariantCulture);
        }
    }
}
