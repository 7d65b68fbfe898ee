/*
 * Writes a header row of column titles and then one row per item, reading each cell by reflection
 * from the property named in the column. Columns are filled left to right in list order, with list
 * index c going to sheet column c + 1.
 */
using ClosedXML.Excel;
using renmeria.DLL.Models.API;

namespace renmeria.DLL.Extensions
{
    public static class XLWorksheetExtensions
    {
        public static void AddData<T>(this IXLWorksheet worksheet, IEnumerable<T> data, List<ColumnRequest> columns)
        {
            for (var c = 0; c < columns.Count; c++)
            {
                worksheet.Cell(1, c + 1).Value = columns[c].Title;
                // When Name is not a public property of T this returns null, and the GetValue call
                // below then throws.
                var property = typeof(T).GetProperty(columns[c].Name);
                var row = 2;
                // data is enumerated once for each column, so a lazy sequence repeats its work
                // every time.
                foreach (var item in data)
                    worksheet.Cell(row++, c + 1).Value = XLCellValue.FromObject(property.GetValue(item));
            }
        }
    }
}
