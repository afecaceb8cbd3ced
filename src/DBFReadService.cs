/*
 * Reads an entire DBF file into Table inside the constructor. Fixed header offsets give the record
 * count, header length and record length. Column names come from FormHelper.GetDbfHead, and each
 * field's type letter and byte width come from its descriptor. D fields become DateTime, N and F
 * fields become double, and the rest become string, all decoded with code page 936. Records
 * flagged '*' are skipped, and blank fields stay DBNull.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using O.Common.Public;

namespace O.Menu.Manage.ValuationImport
{
    /// <summary>
    /// 读取 DBF 估值文件
    /// </summary>
    public class DBFReadService
    {
        /// <summary>
        /// 读取文件的全部记录
        /// </summary>
        /// <param name="path">DBF 文件路径</param>
        public DBFReadService(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);
            int recordCount = BitConverter.ToInt32(bytes, 4);
            int headerLength = BitConverter.ToInt16(bytes, 8);
            int recordLength = BitConverter.ToInt16(bytes, 10);
            Encoding encoding = Encoding.GetEncoding(936);

            //字段描述：dBase 7 从 68 字节起、每个 48 字节，其余从 32 字节起、每个 32 字节
            bool level7 = (bytes[0] & 0x07) == 4;
            int first = level7 ? 68 : 32;
            int size = level7 ? 48 : 32;
            int typeAt = level7 ? 32 : 11;
            int lengthAt = level7 ? 33 : 16;

            List<string> names = FormHelper.GetDbfHead(path);
            this.Table = new DataTable();
            foreach (string name in names)
            {
                // The descriptor index is the number of columns added so far, so the names must
                // follow descriptor order; e.g. the third field of a non-level-7 file has its type
                // byte at 32 + 32*2 + 11 = 107.
                char type = (char)bytes[first + size * this.Table.Columns.Count + typeAt];
                this.Table.Columns.Add(name, type == 'D' ? typeof(DateTime) : type == 'N' || type == 'F' ? typeof(double) : typeof(string));
            }

            for (int record = 0; record < recordCount; record++)
            {
                /// <summary>
                /// Each record begins with a one-byte delete flag, which pos++ skips; e.g. with
                /// header length 97 and record length 20, record 2 starts at 97 + 2*20 = 137.
                /// </summary>
                int pos = headerLength + record * recordLength;
                if (bytes[pos] == '*')
                {
                    continue;
                }
                pos++;
                DataRow row = this.Table.NewRow();
                for (int i = 0; i < names.Count; i++)
                {
                    // pos advances by the full width even for blank fields, which keeps later
                    // columns aligned.
                    int length = bytes[first + size * i + lengthAt];
                    string text = encoding.GetString(bytes, pos, length).Trim();
                    pos += length;
                    if (text == "")
                    {
                        continue;
                    }
                    Type type = this.Table.Columns[i].DataType;
                    row[i] = type == typeof(DateTime) ? DateTime.ParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture)
                        : type == typeof(double) ? (object)double.Parse(text, CultureInfo.InvariantCulture) : text;
                }
                this.Table.Rows.Add(row);
            }
        }

        /// <summary>
        /// 记录，列按文件头的顺序与字段名
        /// </summary>
        public DataTable Table { get; private set; }
    }
}
