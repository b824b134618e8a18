// 替身（stand-in）：HSUCF.Communication 的 T2 打包器与解包器。一个包是一组记录：有序的字段名和若干行值，PackerBuffer 是 T2UnPacker 能读回的字节。
using System;
using System.Collections.Generic;
using System.IO;

namespace HSUCF.Communication
{
    /// <summary>
    /// 字段数据类型
    /// </summary>
    public enum SocketDataType
    {
        Integer,
        Character,
        String,
        Clob
    }

    /// <summary>
    /// T2 字段类型标记
    /// </summary>
    public static class TAG
    {
        public const sbyte T2_I = (sbyte)'I';
        public const sbyte T2_C = (sbyte)'C';
    }

    /// <summary>
    /// 打包接口
    /// </summary>
    public interface IT2Packer
    {
        void AddField(string name, sbyte type, int value);
        void AddField(string name, sbyte type, char value);
        void AddField(string name, sbyte type, int width, char value);
        void AddField(string name, sbyte type, int width, string value);
        void AddField(string name, sbyte type, int width, int scale, int value);
        void AddField(string name, SocketDataType type, int value);
        void AddField(string name, SocketDataType type, char value);
        void AddField(string name, SocketDataType type, int width, char value);
        void AddField(string name, SocketDataType type, int width, string value);
        void AddField(string name, SocketDataType type, byte[] value);
    }

    /// <summary>
    /// 解包接口：按字段名读取当前行
    /// </summary>
    public interface IT2UnPacker
    {
        string GetStr(string name);
        int GetInt(string name);
        char GetChar(string name);
        double GetDouble(string name);
        byte[] GetRaw(string name);
    }

    /// <summary>
    /// 打包器：AddField 在当前行已有该字段时另起一行；AddFieldInt/AddFieldChar 只声明字段，AddValue 按声明顺序填值
    /// </summary>
    public class T2Packer : IT2Packer, IDisposable
    {
        private readonly List<string> fields = new List<string>();
        private readonly List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();

        public byte[] PackerBuffer
        {
            get
            {
                using (var stream = new MemoryStream())
                using (var writer = new BinaryWriter(stream))
                {
                    writer.Write(fields.Count);
                    fields.ForEach(writer.Write);
                    writer.Write(rows.Count);
                    foreach (var row in rows)
                    {
                        foreach (var name in fields)
                        {
                            WriteValue(writer, row.TryGetValue(name, out var value) ? value : null);
                        }
                    }
                    writer.Flush();
                    return stream.ToArray();
                }
            }
        }

        public void BeginPack()
        {
            fields.Clear();
            rows.Clear();
        }

        public void EndPack()
        {
        }

        public void AddFieldInt(string name)
        {
            fields.Add(name);
        }

        public void AddFieldChar(string name)
        {
            fields.Add(name);
        }

        public void AddValue(int value)
        {
            AddNext(value);
        }

        public void AddValue(char value)
        {
            AddNext(value);
        }

        public void AddField(string name, sbyte type, int value) { Put(name, value); }
        public void AddField(string name, sbyte type, char value) { Put(name, value); }
        public void AddField(string name, sbyte type, int width, char value) { Put(name, value); }
        public void AddField(string name, sbyte type, int width, string value) { Put(name, value); }
        public void AddField(string name, sbyte type, int width, int scale, int value) { Put(name, value); }
        public void AddField(string name, SocketDataType type, int value) { Put(name, value); }
        public void AddField(string name, SocketDataType type, char value) { Put(name, value); }
        public void AddField(string name, SocketDataType type, int width, char value) { Put(name, value); }
        public void AddField(string name, SocketDataType type, int width, string value) { Put(name, value); }
        public void AddField(string name, SocketDataType type, byte[] value) { Put(name, value); }

        public void Dispose()
        {
        }

        private void Put(string name, object value)
        {
            if (!fields.Contains(name)) fields.Add(name);
            if (rows.Count == 0 || rows[rows.Count - 1].ContainsKey(name)) rows.Add(new Dictionary<string, object>());
            rows[rows.Count - 1][name] = value;
        }

        private void AddNext(object value)
        {
            if (rows.Count == 0 || rows[rows.Count - 1].Count == fields.Count) rows.Add(new Dictionary<string, object>());
            var row = rows[rows.Count - 1];
            row[fields[row.Count]] = value;
        }

        private static void WriteValue(BinaryWriter writer, object value)
        {
            switch (value)
            {
                case int i: writer.Write('I'); writer.Write(i); break;
                case char c: writer.Write('C'); writer.Write((int)c); break;
                case double d: writer.Write('D'); writer.Write(d); break;
                case string s: writer.Write('S'); writer.Write(s); break;
                case byte[] b: writer.Write('R'); writer.Write(b.Length); writer.Write(b); break;
                default: writer.Write('N'); break;
            }
        }
    }

    /// <summary>
    /// 解包器：读回 T2Packer 的包，逐行读取
    /// </summary>
    public class T2UnPacker : IT2UnPacker, IDisposable
    {
        private readonly List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
        private int index;

        public T2UnPacker(byte[] buffer)
        {
            if (buffer == null) return;
            using (var reader = new BinaryReader(new MemoryStream(buffer)))
            {
                var fields = new string[reader.ReadInt32()];
                for (int i = 0; i < fields.Length; i++) fields[i] = reader.ReadString();
                for (int r = reader.ReadInt32(); r > 0; r--)
                {
                    var row = new Dictionary<string, object>();
                    foreach (var field in fields) row[field] = ReadValue(reader);
                    rows.Add(row);
                }
            }
        }

        /// <summary>
        /// 记录集是否已读完
        /// </summary>
        public bool IsEOF
        {
            get { return index >= rows.Count; }
        }

        public void Next()
        {
            index++;
        }

        public string GetStr(string name)
        {
            var value = Get(name);
            return value == null ? "" : Convert.ToString(value);
        }

        public int GetInt(string name)
        {
            var value = Get(name);
            return value is int i ? i : int.TryParse(value as string, out i) ? i : 0;
        }

        public char GetChar(string name)
        {
            var value = Get(name);
            return value is char c ? c : value is string s && s.Length > 0 ? s[0] : '\0';
        }

        public double GetDouble(string name)
        {
            var value = Get(name);
            return value is double || value is int ? Convert.ToDouble(value) : double.TryParse(value as string, out var d) ? d : 0;
        }

        public byte[] GetRaw(string name)
        {
            return Get(name) as byte[];
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// 当前行的全部字段（后台替身读请求用）
        /// </summary>
        internal Dictionary<string, object> Row()
        {
            return new Dictionary<string, object>(rows[index]);
        }

        private object Get(string name)
        {
            return !IsEOF && rows[index].TryGetValue(name, out var value) ? value : null;
        }

        private static object ReadValue(BinaryReader reader)
        {
            switch (reader.ReadChar())
            {
                case 'I': return reader.ReadInt32();
                case 'C': return (char)reader.ReadInt32();
                case 'D': return reader.ReadDouble();
                case 'S': return reader.ReadString();
                case 'R': return reader.ReadBytes(reader.ReadInt32());
                default: return null;
            }
        }
    }
}
