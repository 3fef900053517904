using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace Lotki.src.Models
{
    /// <summary>
    /// Reads one catalogue file: UTF-8 text, ';' between cells, the first line the column names.
    /// Every column is a string column, and an empty cell becomes DBNull, as a spreadsheet gives it.
    /// </summary>
    public static class Katalog
    {
        public static DataTable ReadTable(string path)
        {
            var table = new DataTable();
            var lines = File.ReadAllLines(path, Encoding.UTF8);
            foreach (var name in lines[0].Split(';'))
            {
                table.Columns.Add(name.Trim(), typeof(string));
            }
            foreach (var line in lines.Skip(1))
            {
                table.Rows.Add(line.Split(';').Select(cell => cell.Length == 0 ? (object)DBNull.Value : cell).ToArray());
            }
            return table;
        }
    }
}
