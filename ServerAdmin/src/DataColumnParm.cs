/*
 * Holds the settings for one grid column: its data field, header, width, visibility, alignment,
 * format, summing and status flags, and related values. The constructors chain, each longer one
 * calling the shorter one and then setting its extra fields, so every instance starts at width 100
 * and visible unless a later constructor or setter changes that. GlobalFormatString gives an
 * explicitly set pattern if there is one, otherwise a pattern picked from GlobalFormat.
 */
using System;
using System.Data;

namespace ServerAdmin
{
    /// <summary>
    /// DataGridViewEx 的列定义
    /// </summary>
    [Serializable]
    public class DataColumnParm
    {
        /// <summary>
        /// Null means unset, so the getter falls back to GlobalFormat; an empty string counts as
        /// set and is returned unchanged.
        /// </summary>
        private string _globalFormatString;

        public string ColumnName { get; set; }
        public string HeadText { get; set; }
        public int Width { get; set; }
        public bool IsVisiable { get; set; }
        public bool IsReadonly { get; set; }
        public AlignmentMethod Direction { get; set; }
        public GlobalFormatType GlobalFormat { get; set; }
        public PriceGrantType PriceGrant { get; set; }
        public bool IsSum { get; set; }
        public decimal SumDec { get; set; }
        public bool IsStatus { get; set; }
        public string StatusText { get; set; }
        public ColumnControl ColumnCtl { get; set; }
        public DataTable DtData { get; set; }
        public bool IsNewColumn { get; set; }
        public string CalculateType { get; set; }

        /// <summary>
        /// 未设置时按 GlobalFormat 取格式
        /// </summary>
        public string GlobalFormatString
        {
            get
            {
                if (_globalFormatString != null)
                    return _globalFormatString;
                switch (GlobalFormat)
                {
                    case GlobalFormatType.Date: return "yyyy-MM-dd";
                    case GlobalFormatType.DateTime: return "yyyy-MM-dd HH:mm:ss";
                    case GlobalFormatType.Quantity:
                    case GlobalFormatType.Money:
                    case GlobalFormatType.Price:
                    case GlobalFormatType.Rate: return "0.00";
                    // The % in a .NET custom format multiplies by 100, so 0.125 shows as 12.50%,
                    // while the Money pattern above shows 12.5 as 12.50.
                    case GlobalFormatType.Percent: return "0.00%";
                    default: return string.Empty;
                }
            }
            set { _globalFormatString = value; }
        }

        public DataColumnParm()
        {
            Width = 100;
            IsVisiable = true;
        }

        public DataColumnParm(string columnName, string headText) : this()
        {
            ColumnName = columnName;
            HeadText = headText;
        }

        public DataColumnParm(string columnName, string headText, int width) : this(columnName, headText)
        {
            Width = width;
        }

        /// <summary>
        /// Each longer constructor overrides only the fields it adds, so this one still gets the
        /// default visibility from the parameterless constructor.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, bool isSum, GlobalFormatType globalFormat, PriceGrantType priceGrant) : this(columnName, headText, width)
        {
            Direction = direction;
            IsSum = isSum;
            GlobalFormat = globalFormat;
            PriceGrant = priceGrant;
        }
    }
}
