/*
 * Converts a DataTable to and from a compact XML form: one z4STDT holding the table name, a
 * '|'-separated list of column name and type pairs, and every cell packed into a single
 * '|'-delimited Data string. Serialization walks rows and then columns, writing one field per
 * cell. Deserialization rebuilds the columns from the type list, then reads Data back with a
 * moving position, cell by cell in column order. The reader depends on the writer's encodings:
 * DateTime as ticks, strings with a length prefix, and DBNull as an empty field.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Data;


namespace renteNex
{
    public class z4STDT
    {
        string m_Name = string.Empty;
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Holds name|type| pairs, for example "Id|System.Int32|Name|System.String|" for an Int32
        /// Id and a String Name.
        /// </summary>
        string m_Column = string.Empty;
        public string Column
        {
            get { return m_Column; }
            set { m_Column = value; }
        }

        string m_Data = string.Empty;
        [XmlAttribute()]
        public string Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }
    }

    public class z4STDTUtility
    {          
        #region Serialize
        public static string SerializeToString(DataTable pTable)
        {
            z4STDT stdt = new z4STDT();

            stdt.Name = pTable.TableName;

            #region COLUMN
            TypeCode[] types = new TypeCode[pTable.Columns.Count];

            StringBuilder sbCoumn = new StringBuilder();        
            // Column names must not contain '|', since the reader splits this list on it. A
            // TypeCode is kept per column to choose each cell's encoding.
            for (int i = 0; i < pTable.Columns.Count; i++)
            {
                sbCoumn.Append(pTable.Columns[i].ColumnName);
                sbCoumn.Append('|');
                sbCoumn.Append(pTable.Columns[i].DataType.ToString());            
                sbCoumn.Append('|');

                types[i] = Type.GetTypeCode(pTable.Columns[i].DataType);
            }        
            stdt.Column = sbCoumn.ToString();
            #endregion

            #region ROW
            StringBuilder sbRow = new StringBuilder();
            for (int i = 0; i < pTable.Rows.Count; i++)
            {
                for (int j = 0; j < pTable.Columns.Count; j++)
                {
                    // A DBNull cell writes nothing before its delimiter, and the reader turns that
                    // empty field back into DBNull.
                    if (pTable.Rows[i][j] != DBNull.Value)
                    {
                        TypeCode typecode = types[j];
                        switch (typecode)
                        {
                            case TypeCode.Empty:
                            case TypeCode.Object:
                            case TypeCode.DBNull:
                            case TypeCode.Boolean:
                            case TypeCode.Char:
                            case TypeCode.SByte:
                            case TypeCode.Byte:
                            case TypeCode.Int16:
                            case TypeCode.UInt16:
                            case TypeCode.Int32:
                            case TypeCode.UInt32:
                            case TypeCode.Int64:
                            case TypeCode.UInt64:
                            case TypeCode.Single:
                            case TypeCode.Double:
                            case TypeCode.Decimal:
                                // Values are appended through their ToString, so numbers use the
                                // current culture, which the reader's Parse calls also use. Object
                                // columns such as Guid or TimeSpan are written the same way.
                                sbRow.Append(pTable.Rows[i][j]);
                                break;

                            // Ticks avoid culture formatting, and the reader passes them to new
                            // DateTime(long), so the value comes back with Unspecified kind.
                            case TypeCode.DateTime:
                                {
                                    DateTime time = (DateTime)pTable.Rows[i][j];

                                    sbRow.Append(time.Ticks.ToString());                                
                                }
                                break;
                            // The length prefix lets the text contain '|', so a row holding 5 and
                            // "a|b" writes "5|3|a|b|". An empty string writes "0||", which keeps
                            // it distinct from DBNull.
                            case TypeCode.String:
                                String str = pTable.Rows[i][j].ToString();
                                
                                sbRow.Append(str.Length);
                                          
                                sbRow.Append('|');
                                sbRow.Append(str);
                                break;                        
                        }
                    }
                    sbRow.Append('|');
                }
            }

            stdt.Data = sbRow.ToString();
            #endregion

           return z4xml.XmlSerializeToString<z4STDT>(stdt);
        }
        #endregion

        #region DeSerialize

        #region Public APIS

        /// <summary>
        /// An empty pXml yields a new T with no columns and no name instead of a parse error.
        /// </summary>
        public static T DeSerializeToDataTable<T>(string pXml)  where T : DataTable, new()
        {
            if (pXml.Length == 0)
            {
                return new T();
            }

            z4STDT stdt = null;
            TypeCode[] tps = null;
            
            T dt = MakeDataTableByXml<T>(pXml, out stdt, out tps);
                
            WriteDataToDataTable(dt, stdt, tps);

            return dt;
        }

        /// <summary>
        /// Clears existing rows and keeps pDT's own columns, then fills it. pDT must hold the
        /// columns in the XML: one it lacks is refused with an exception.
        /// </summary>
        public static void DeSerializeToDataTable(string pXml, DataTable pDT)
        {   
     
            // Rows are cleared before the column check, so XML that VerifyColumns refuses still
            // leaves pDT empty. Values are then written by position, so pDT's columns must also
            // match the XML's count and order, while the check covers names only.
            pDT.Rows.Clear();

            z4STDT stdt = null;
            TypeCode[] tps = null;

            DataTable dt = MakeDataTableByXml<DataTable>(pXml, out stdt, out tps);

            VerifyColumns(dt, pDT);

            WriteDataToDataTable(pDT, stdt, tps);
        }

        public static DataTable GetDataTable(string pXml)
        {
            z4STDT stdt = null;
            TypeCode[] tps = null;

            DataTable dt = MakeDataTableByXml<DataTable>(pXml, out stdt, out tps);

            WriteDataToDataTable(dt, stdt, tps);

            return dt;
        }

        #endregion

        #region Inner Functions

        static void DeSerializeDataTableColumn(z4STDT pSTDT, out TypeCode[] pTPs, DataTable pDT)
        {
            // The list ends in '|', so splitting it gives one trailing empty entry that the
            // integer division drops. For example, "Id|System.Int32|Name|System.String|" splits
            // into five parts and yields two columns.
            string[] columns = pSTDT.Column.Split(new char[] { '|' });

            pTPs = new TypeCode[columns.Length / 2];

            for (int i = 0; i < columns.Length / 2; i++)
            {            
                Type dataType = Type.GetType(columns[i * 2 + 1]);

                // Columns already on the table, such as those a typed DataTable defines itself,
                // are kept as they are, while their TypeCode still comes from the XML.
                if (false == pDT.Columns.Contains(columns[i * 2]))
                {
                    pDT.Columns.Add(columns[i * 2], dataType);
                }

                pTPs[i] = Type.GetTypeCode(dataType);
            }
        }

        static T MakeDataTableByXml<T>(string pXml, out z4STDT pSTDT, out TypeCode[] pTPs)  where T : DataTable, new()
        {
            pSTDT = z4xml.XmlDeSerializeFromString<z4STDT>(pXml);

            T newDT = new T();

            newDT.TableName = pSTDT.Name;

            DeSerializeDataTableColumn(pSTDT, out pTPs, newDT);

            return newDT;
        }

        static void VerifyColumns(DataTable pSource, DataTable pDest)
        {
            foreach (DataColumn column in pSource.Columns)
            {
                if (false == pDest.Columns.Contains(column.ColumnName))
                    throw new Exception("no column-" + column.ColumnName);
            }
        }

        static void WriteDataToDataTable(DataTable pDT, z4STDT pSTDT, TypeCode[] tps)
        {
            int position = 0;
            string data = pSTDT.Data;

            // Each pass builds one row from one field per column. An empty Data string, from a
            // table with no rows, skips the loop and adds nothing.
            while (position != -1 && position != data.Length)
            {
                DataRow dr = pDT.NewRow();

                for (int i = 0; i < pDT.Columns.Count; i++)
                {
                    // Reads the next '|'-ended field from position. For a string column this field
                    // is the length prefix.
                    string value = pelvazaUtility.GetString(ref position, ref data, '|');
                    TypeCode type = tps[i];                

                    // An empty field becomes DBNull for every type. A stored string never lands
                    // here, since its prefix is at least "0".
                    if (value.Length == 0)
                    {
                        dr[i] = DBNull.Value;
                        continue;
                    }

                    switch (type)
                    {
                        case TypeCode.Boolean:
                            dr[i] = bool.Parse(value);
                            break;
                        case TypeCode.Char:
                            dr[i] = char.Parse(value);
                            break;
                        case TypeCode.DateTime:                        
                            dr[i] = new DateTime(long.Parse(value));                        
                            break;
                        case TypeCode.Decimal:
                            dr[i] = Decimal.Parse(value);
                            break;
                        case TypeCode.Double:
                            dr[i] = double.Parse(value);
                            break;
                        case TypeCode.Int16:
                            dr[i] = Int16.Parse(value);
                            break;
                        case TypeCode.Int32:
                            dr[i] = Int32.Parse(value);
                            break;
                        case TypeCode.Int64:
                            dr[i] = Int64.Parse(value);
                            break;
                        case TypeCode.String:
                            // The text starts at the current position, and skipping len + 1 passes
                            // the text and its closing '|'. For example, after the prefix 3 in
                            // "3|a|b|" this reads "a|b".
                            int len = int.Parse(value);                      
                            dr[i] = data.Substring(position,len);

                            position += len + 1;
                            break;
                        case TypeCode.UInt16:
                            dr[i] = UInt16.Parse(value);
                            break;
                        case TypeCode.UInt32:
                            dr[i] = UInt32.Parse(value);
                            break;
                        case TypeCode.UInt64:
                            dr[i] = UInt64.Parse(value);
                            break;
                        case TypeCode.SByte:
                            dr[i] = SByte.Parse(value);
                            break;
                        case TypeCode.Byte:
                            dr[i] = Byte.Parse(value);
                            break;
                        case TypeCode.Single:
                            dr[i] = Single.Parse(value);
                            break;
                        // Only Guid and TimeSpan are rebuilt from text, and other Object-typed
                        // columns are left at the new row's default value.
                        case TypeCode.Object:
                            {
                                Type colType = pDT.Columns[i].DataType;
                                if (colType == typeof(Guid))
                                    dr[i] = new Guid(value);
                                else if (colType == typeof(TimeSpan))
                                    dr[i] = TimeSpan.Parse(value);
                            }
                            break;
                    }
                }
                pDT.Rows.Add(dr);
            }
        }
        #endregion




        #endregion














    }
}
