/*
 * Opens a TrueType/OpenType font file and parses selected tables on demand into entity objects.
 * The constructor reads the offset table at the start of the file and then the table records that
 * follow it, building a tag-keyed directory of table offsets and lengths. GetFontTable walks the
 * requested tags, seeks the single shared FileStream to each table's offset and hands it to a
 * private reader that consumes fields one after another from the current position, so every reader
 * depends on that seek happening first. Multi-byte values are big-endian in the file and are
 * reversed before BitConverter reads them. GetFontFileInfo builds on GetFontTable to turn name
 * records into a small string dictionary.
 */
using selvoRix.Entity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace selvoRix
{
    /// <summary>
    /// Owns the open file stream for its whole life, so dispose it to release the file. All readers
    /// share one stream position, so calls on one instance must not overlap.
    /// </summary>
    public class FontReader : IDisposable
    {
        /// <summary>
        /// Shared read cursor for every table reader. Each reader leaves it wherever its last read
        /// ended, so callers seek before each read.
        /// </summary>
        private readonly FileStream _fs = null;

        /// <summary>
        /// Maps each four-character table tag to its record (checksum, offset from file start,
        /// length). It is filled once in the constructor and only read afterwards, and it stays
        /// null when the file is empty.
        /// </summary>
        private readonly TableDirectory _tableDirectory = null;        

        public FontReader(string fileName)
        {
            // A missing file throws a plain Exception carrying the file name, before any stream is
            // opened.
            if (!File.Exists(fileName))
            {
                throw new Exception(string.Format("文件{0}不存在", fileName));
            }

            _fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            // A zero-length file is flagged through IsInvalid instead of throwing. The stream
            // stays open and no directory is read, so callers check IsInvalid before asking for
            // tables.
            if (_fs == null || _fs.Length <= 0)
            {
                this.IsInvalid = true;
                return;
            }

            // GetOffsetTable must run first: it leaves the stream at byte 12, where
            // GetTableDirectory starts reading records without seeking.
            try
            {
                this._tableDirectory = this.GetTableDirectory(_fs, this.GetOffsetTable(_fs));
            }
            catch
            {
                // On a parse failure the stream is released here because the caller never receives
                // an instance to Dispose. The original exception is then rethrown unchanged.
                _fs.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Releases the file handle; no table can be read through this instance afterwards.
        /// </summary>
        public void Dispose()
        {
            _fs.Close();
            _fs.Dispose();
        }

        /// <summary>
        /// Set to true only by the constructor when the file is empty; nothing else in the class
        /// sets or reads it.
        /// </summary>
        public bool IsInvalid { get; set; }

        /// <summary>
        /// 获取字体表
        /// </summary>
        /// <param name="fontTableTags">字体表标签集合</param>
        /// <returns>字体表</returns>
        public FontTable GetFontTable(List<string> fontTableTags)
        {
            // A null or empty tag list throws ArgumentNullException. Tags absent from the font's
            // directory or not handled by the switch are skipped silently, so any subset of the
            // returned tables can be null. A list with only unknown tags yields an all-null
            // FontTable.
            if (fontTableTags == null || fontTableTags.Count == 0)
            {
                throw new ArgumentNullException("fontTableTags");
            }

            var fontTable = new FontTable();
            // Each table is read at most once: the null checks below skip duplicate tags and
            // tables already loaded as dependencies. A 'continue' inside the switch moves on to
            // the next tag, so here it acts as a skip.
            foreach(var tag in fontTableTags)
            {
                if (!_tableDirectory.ContainsKey(tag))
                {
                    continue;
                }

                switch (tag)
                {
                    case "cmap":
                        if (fontTable.CmapTable != null)
                        {
                            continue;
                        }
                        // Every reader assumes the stream sits at the start of its table, so each
                        // call is preceded by a seek to the directory offset.
                        _fs.Seek(_tableDirectory["cmap"].offset, SeekOrigin.Begin);
                        fontTable.CmapTable = GetCmapTable(this._fs, _tableDirectory["cmap"]);
                        break;
                    case "glyf":
                        if (fontTable.GlyfTable != null)
                        {
                            continue;
                        }
                        // Glyph outlines can only be located through loca, which in turn needs
                        // head (offset size) and maxp (glyph count). Missing prerequisites are
                        // loaded and kept on the result, so asking for just "glyf" also returns
                        // head, maxp and loca filled in.
                        if (fontTable.LocaTable == null)
                        {
                            if (fontTable.HeadTable == null)
                            {
                                _fs.Seek(_tableDirectory["head"].offset, SeekOrigin.Begin);
                                fontTable.HeadTable = GetHeadTable(_fs);
                            }

                            if (fontTable.MaxpTable == null)
                            {
                                _fs.Seek(_tableDirectory["maxp"].offset, SeekOrigin.Begin);
                                fontTable.MaxpTable = GetMaxpTable(_fs);
                            }

                            _fs.Seek(_tableDirectory["loca"].offset, SeekOrigin.Begin);
                            // The glyf record, not the loca record, is passed because GetLocaTable
                            // uses its length to size the final glyph.
                            fontTable.LocaTable = GetLocaTable(this._fs, this._tableDirectory["glyf"], fontTable.HeadTable, fontTable.MaxpTable);
                        }
                        // GetGlyfTable treats the stream position at entry as the glyf table base
                        // and adds each loca offset to it.
                        _fs.Seek(this._tableDirectory["glyf"].offset, SeekOrigin.Begin);
                        fontTable.GlyfTable = GetGlyfTable(_fs, fontTable.LocaTable);
                        break;
                    case "head":
                        if(fontTable.HeadTable != null)
                        {
                            continue;
                        }
                        _fs.Seek(this._tableDirectory["head"].offset, SeekOrigin.Begin);
                        fontTable.HeadTable = GetHeadTable(_fs);
                        break;
                    case "hhea":
                        if (fontTable.HheaTable != null)
                        {
                            continue;
                        }
                        _fs.Seek(_tableDirectory["hhea"].offset, SeekOrigin.Begin);
                        fontTable.HheaTable = GetHheaTable(_fs);
                        break;
                    case "loca":
                        if (fontTable.LocaTable != null)
                        {
                            continue;
                        }
                        // Same prerequisite loading as for glyf. A later "head" or "maxp" tag in
                        // the list is then skipped by its null check.
                        if (fontTable.HeadTable == null)
                        {
                            _fs.Seek(_tableDirectory["head"].offset, SeekOrigin.Begin);
                            fontTable.HeadTable = GetHeadTable(this._fs);
                        }
                        if (fontTable.MaxpTable == null)
                        {
                            _fs.Seek(_tableDirectory["maxp"].offset, SeekOrigin.Begin);
                            fontTable.MaxpTable = GetMaxpTable(this._fs);
                        }
                        _fs.Seek(_tableDirectory["loca"].offset, SeekOrigin.Begin);
                        fontTable.LocaTable = GetLocaTable(_fs, _tableDirectory["glyf"], fontTable.HeadTable, fontTable.MaxpTable);
                        break;
                    case "maxp":
                        if (fontTable.MaxpTable != null)
                        {
                            continue;
                        }
                        _fs.Seek(_tableDirectory["maxp"].offset, SeekOrigin.Begin);
                        fontTable.MaxpTable = GetMaxpTable(_fs);
                        break;
                    case "name":
                        if (fontTable.NameTable != null)
                        {
                            continue;
                        }
                        _fs.Seek(_tableDirectory["name"].offset, SeekOrigin.Begin);
                        // The name reader gets the directory record because string storage is
                        // addressed relative to the table's start in the file.
                        fontTable.NameTable = GetNameTable(this._fs, this._tableDirectory["name"]);
                        break;
                    case "OS/2":
                        if (fontTable.Os2Table != null)
                        {
                            continue;
                        }
                        _fs.Seek(_tableDirectory["OS/2"].offset, SeekOrigin.Begin);
                        fontTable.Os2Table = GetOs2Table(_fs);
                        break;
                    case "post":
                        if (fontTable.PostTable != null)
                        {
                            continue;
                        }
                        _fs.Seek(_tableDirectory["post"].offset, SeekOrigin.Begin);
                        fontTable.PostTable = GetPostTable(_fs);
                        break;
                    default:
                        break;
                }
            }

            return fontTable;
        }

        /// <summary>
        /// 获取字库文件信息
        /// </summary>
        /// <returns>字库文件信息</returns>
        public Dictionary<string, string> GetFontFileInfo()
        {
            var dicFontFileInfo = new Dictionary<string, string>();
            FontTable fontTable = GetFontTable(new List<string> { "name" });
            // Without a name table all seven keys are returned with empty values, so callers can
            // index any of them.
            if (fontTable == null || fontTable.NameTable == null)
            {
                dicFontFileInfo.Add("title", "");
                dicFontFileInfo.Add("subtitle", "");
                dicFontFileInfo.Add("idtitle", "");
                dicFontFileInfo.Add("idsubtitle", "");
                dicFontFileInfo.Add("copyright", "");
                dicFontFileInfo.Add("version", "");
                dicFontFileInfo.Add("postname", "");
                return dicFontFileInfo;
            }

            var nameTable = fontTable.NameTable;
            string chTitle = "";
            string jaTitle = "";
            string enTitle = "";
            // Records are visited in file order, which decides which value is kept when several
            // languages supply the same name ID.
            foreach (var nameRecord in nameTable.NameRecords)
            {
                if (nameRecord.platformID != 3 || nameRecord.encodingID != 1)
                {
                    continue;
                }

                switch (nameRecord.languageID)
                {
                    // English entries for IDs 0, 2, 5 and 6 are added without a presence check.
                    // The Japanese and Chinese branches only add a key that is not yet present, so
                    // the first of those records wins.
                    case 1033:

                        switch (nameRecord.nameID)
                        {
                            // Name IDs 3 and 4 are matched but produce no entry. Any other ID,
                            // like any other language, reaches a 'continue' that simply moves to
                            // the next record.
                            case 3:
                                break;
                            case 4:
                                break;
                            case 0:
                                dicFontFileInfo.Add("copyright", nameRecord.nameString);
                                break;
                            
                            case 1:
                                // Title candidates are collected per language instead of being
                                // added directly, so the preference order below can be applied
                                // after all records are seen. A later record in the same language
                                // overwrites an earlier one.
                                enTitle = nameRecord.nameString;
                                break;
                            case 2:
                                dicFontFileInfo.Add("subtitle", nameRecord.nameString);
                                break;
                            case 5:
                                dicFontFileInfo.Add("version", nameRecord.nameString);
                                break;
                            case 6:
                                dicFontFileInfo.Add("postname", nameRecord.nameString);
                                break;
                            case 16:
                                if (dicFontFileInfo.ContainsKey("idtitle"))
                                {
                                    continue;
                                }
                                dicFontFileInfo.Add("idtitle", nameRecord.nameString);
                                break;
                            case 17:
                                if (dicFontFileInfo.ContainsKey("idsubtitle"))
                                {
                                    continue;
                                }
                                dicFontFileInfo.Add("idsubtitle", nameRecord.nameString);
                                break;
                            default:
                                continue;
                        }
                        
                        break;
                    case 1041:
                        switch (nameRecord.nameID)
                        {
                            case 3:
                                break;
                            case 4:
                                break;
                            case 0:
                                if (dicFontFileInfo.ContainsKey("copyright"))
                                {
                                    continue;
                                }
                                dicFontFileInfo.Add("copyright", nameRecord.nameString);
                                break;

                            case 1:
                                jaTitle = nameRecord.nameString;
                                break;
                            case 2:
                                if (dicFontFileInfo.ContainsKey("subtitle"))
                                {
                                    continue;
                                }
                                dicFontFileInfo.Add("subtitle", nameRecord.nameString);
                                break;
                            case 5:
                                if (dicFontFileInfo.ContainsKey("version"))
                                {
                                    continue;
                                }
                                dicFontFileInfo.Add("version", nameRecord.nameString);
                                break;
                            case 6:
                                if (dicFontFileInfo.ContainsKey("postname"))
                                {
                                    continue;
                                }
                                dicFontFileInfo.Add("postname", nameRecord.nameString);
                                break;
                            case 16:
                                if (dicFontFileInfo.ContainsKey("idtitle"))
                                {
                                    continue;
                                }
                                dicFontFileInfo.Add("idtitle", nameRecord.nameString);
                                break;
                            case 17:
                                if (dicFontFileInfo.ContainsKey("idsubtitle"))
                                {
                                    continue;
                                }
                                dicFontFileInfo.Add("idsubtitle", nameRecord.nameString);
                                break;
                            default:
                                continue;
                        }
                        break;
                    case 2052:
                        switch (nameRecord.nameID)
                        {
                            case 3:
                                break;
                            case 4:
                                break;
                            case 0:
                                if (dicFontFileInfo.ContainsKey("copyright"))
                                {
                                    continue;
                                }
                                dicFontFileInfo.Add("copyright", nameRecord.nameString);
                                break;
                            
                            case 1:
                                chTitle = nameRecord.nameString;
                                break;
                            case 2:
                                if (dicFontFileInfo.ContainsKey("subtitle"))
                                {
                                    continue;
                                }
                                dicFontFileInfo.Add("subtitle", nameRecord.nameString);
                                break;
                            case 5:
                                if (dicFontFileInfo.ContainsKey("version"))
                                {
                                    continue;
                                }
                                dicFontFileInfo.Add("version", nameRecord.nameString);
                                break;
                            case 6:
                                if (dicFontFileInfo.ContainsKey("postname"))
                                {
                                    continue;
                                }
                                dicFontFileInfo.Add("postname", nameRecord.nameString);
                                break;
                            case 16:
                                if (dicFontFileInfo.ContainsKey("idtitle"))
                                {
                                    continue;
                                }
                                dicFontFileInfo.Add("idtitle", nameRecord.nameString);
                                break;
                            case 17:
                                if (dicFontFileInfo.ContainsKey("idsubtitle"))
                                {
                                    continue;
                                }
                                dicFontFileInfo.Add("idsubtitle", nameRecord.nameString);
                                break;
                            default:
                                continue;
                        }
                        break;
                    default:
                        continue;
                }
                
            }

            // Title preference is Chinese, then Japanese, then English, skipping whitespace-only
            // strings. Example: English "Sample Sans" plus Japanese "Sample JP" yields title
            // "Sample JP". If all three are blank, no title key is added.
            if (!string.IsNullOrWhiteSpace(chTitle))
            {
                dicFontFileInfo.Add("title", chTitle);
            }
            else if (!string.IsNullOrWhiteSpace(jaTitle))
            {
                dicFontFileInfo.Add("title", jaTitle);
            }
            else if(!string.IsNullOrWhiteSpace(enTitle))
            {
                dicFontFileInfo.Add("title", enTitle);
            }

            if (!dicFontFileInfo.ContainsKey("postname"))
            {
                dicFontFileInfo.Add("postname", "");
            }
            if (!dicFontFileInfo.ContainsKey("idtitle"))
            {
                dicFontFileInfo.Add("idtitle", "");
            }
            if (!dicFontFileInfo.ContainsKey("idsubtitle"))
            {
                dicFontFileInfo.Add("idsubtitle", "");
            }
            return dicFontFileInfo;
        }

        /// <summary>
        /// 获取磁盘偏移表
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <returns>磁盘偏移表</returns>
        private OffsetTable GetOffsetTable(FileStream fs)
        {
            // Seeks absolute offset 4 to skip the 4-byte sfnt version, then reads four uint16
            // fields, ending at byte 12. Each pair of bytes is reversed because the file is
            // big-endian while BitConverter follows host order. On a little-endian host, bytes
            // 0x00 0x0A therefore read as 10.
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }

            var offsetTable = new OffsetTable();
            var dataBuffer = new byte[2];
            fs.Seek(4, SeekOrigin.Begin);
            fs.Read(dataBuffer, 0, 2);
            offsetTable.numTables = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            offsetTable.searchRange = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            offsetTable.entrySelector = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            offsetTable.rangeShift = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            return offsetTable;
        }

        /// <summary>
        /// 获取表格目录
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <param name="offsetTable">磁盘偏移表</param>
        /// <returns>表格目录</returns>
        private TableDirectory GetTableDirectory(FileStream fs, OffsetTable offsetTable)
        {
            // Relies on the stream being at the first table record (byte 12 after GetOffsetTable).
            // It reads numTables 16-byte records back to back without seeking, and numTables 0
            // yields an empty directory.
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }
            if (offsetTable == null)
            {
                throw new ArgumentNullException("offsetTable");
            }

            var tableDirectory = new TableDirectory();
            for (int i = 0; i < offsetTable.numTables; i++)
            {
                TableDirectoryItem tableDirectoryItem = this.GetTableDirectoryItem(fs);
                tableDirectory.Add(tableDirectoryItem.tag, tableDirectoryItem);
            }

            return tableDirectory;
        }

        /// <summary>
        /// 获取目录表格项
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <returns>目录表格项</returns>
        private TableDirectoryItem GetTableDirectoryItem(FileStream fs)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }

            var tableDirectoryItem = new TableDirectoryItem();
            var dataBuffer = new byte[4];
            fs.Read(dataBuffer, 0, 4);
            // The tag is decoded from its four raw bytes with the default code page. Lookups
            // elsewhere use exact strings such as "cmap" or "OS/2", so any padding spaces in a tag
            // stay part of its key.
            tableDirectoryItem.tag = Encoding.Default.GetString(dataBuffer);
            fs.Read(dataBuffer, 0, 4);
            // checkSum, offset and length are big-endian uint32 values. The offset is measured
            // from the start of the file, which is why GetFontTable seeks with SeekOrigin.Begin.
            tableDirectoryItem.checkSum = BitConverter.ToUInt32(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 4);
            tableDirectoryItem.offset = BitConverter.ToUInt32(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 4);
            tableDirectoryItem.length = BitConverter.ToUInt32(dataBuffer.Reverse().ToArray(), 0);
            return tableDirectoryItem;
        }

        /// <summary>
        /// 获取字符集映射合集
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <param name="tableDirectoryItem">表格目录项</param>
        /// <returns>字符集映射合集</returns>
        private CmapTable GetCmapTable(FileStream fs, TableDirectoryItem tableDirectoryItem)
        {
            // The stream must be at the start of the cmap table. The method reads the header, then
            // one 8-byte encoding record per subtable. Each GetCmapSubTable call restores the
            // position to the next record, so the records are read in sequence. With NumTables 0,
            // CmapSubTables is left unassigned.
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }

            var cmapTable = new CmapTable();
            cmapTable.CmapHeader = this.GetCmapHeader(fs);
            if (cmapTable.CmapHeader.NumTables > 0)
            {
                cmapTable.CmapSubTables = new List<CmapSubTable>();
            }
            for (int i = 0; i < cmapTable.CmapHeader.NumTables; i++)
            {
                cmapTable.CmapSubTables.Add(GetCmapSubTable(fs, tableDirectoryItem));
            }
            return cmapTable;
        }

        /// <summary>
        /// 获取字符集映射表头
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <returns>字符集映射表头</returns>
        private CmapHeader GetCmapHeader(FileStream fs)
        {
            // Skips the 2-byte version and reads numTables, leaving the stream at the first
            // encoding record.
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }

            var cmapHeader = new CmapHeader();
            var dataBuffer = new byte[2];
            fs.Seek(2, SeekOrigin.Current);
            fs.Read(dataBuffer, 0, 2);
            cmapHeader.NumTables = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            return cmapHeader;
        }

        /// <summary>
        /// 获取字符集映射子表
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <param name="tableDirectoryItem">表格目录项</param>
        /// <returns>字符集映射子表</returns>
        private CmapSubTable GetCmapSubTable(FileStream fs, TableDirectoryItem tableDirectoryItem)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }
            
            var cmapSubTable = new CmapSubTable();
            // The buffer is four bytes, but only two are read each time. After reversal the fresh
            // bytes sit at indexes 2 and 3, so ToUInt16 at index 2 reads them in the right order.
            // Example: file bytes 0x00 0x03 end up as [.., .., 0x03, 0x00], giving platformID 3.
            // Stale bytes at the front are ignored.
            var dataBuffer = new byte[4];
            fs.Read(dataBuffer, 0, 2);
            cmapSubTable.platformID = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            cmapSubTable.encodingID = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 4);
            // The subtable offset is relative to the cmap table start, hence the sum with the
            // directory offset in the seek below.
            cmapSubTable.offset = BitConverter.ToUInt32(dataBuffer.Reverse().ToArray(), 0);
            // Saving the position lets the next encoding record be read after jumping away to the
            // subtable body.
            var pos = fs.Position;
            fs.Seek(tableDirectoryItem.offset + cmapSubTable.offset, SeekOrigin.Begin);
            fs.Read(dataBuffer, 0, 2);
            // Reads the subtable's first three uint16 words, format, length and the third header
            // word kept as version, using the same index-2 conversion.
            cmapSubTable.format = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            cmapSubTable.length = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            cmapSubTable.version = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 2);
            // Only format 4 gets its body parsed. Any other format keeps just these three header
            // fields, and Format4 stays unset.
            if (cmapSubTable.format == 4)
            {
                cmapSubTable.Format4 = this.GetCmapSubTableFormat4(fs);
            }
            fs.Seek(pos, SeekOrigin.Begin);
            return cmapSubTable;
        }

        /// <summary>
        /// 获取字符集映射子表格式4
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <returns>字符集映射子表格式4</returns>
        private CmapSubTableFormat4 GetCmapSubTableFormat4(FileStream fs)
        {
            // Called with the stream just past the three subtable header words, at segCountX2. It
            // reads four header words, then four parallel arrays of segCountX2/2 entries, with a
            // reserved pad word between endCount and startCount. Example: segCountX2 = 8 gives 4
            // segments, so each array has 4 entries.
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }
            
            var cmapSubTableFormat4 = new CmapSubTableFormat4();
            var dataBuffer = new byte[2];
            fs.Read(dataBuffer, 0, 2);
            cmapSubTableFormat4.segCountX2 = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            cmapSubTableFormat4.searchRange = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            cmapSubTableFormat4.entrySelector = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            cmapSubTableFormat4.rangeShift = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            cmapSubTableFormat4.endCount = new ushort[cmapSubTableFormat4.segCountX2 / 2];
            for (int i = 0; i < cmapSubTableFormat4.segCountX2 / 2; i++)
            {
                fs.Read(dataBuffer, 0, 2);
                cmapSubTableFormat4.endCount[i] = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            }
            fs.Read(dataBuffer, 0, 2);
            cmapSubTableFormat4.reservedPad = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            cmapSubTableFormat4.startCount = new ushort[cmapSubTableFormat4.segCountX2 / 2];
            for (int i = 0; i < cmapSubTableFormat4.segCountX2 / 2; i++)
            {
                fs.Read(dataBuffer, 0, 2);
                cmapSubTableFormat4.startCount[i] = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            }
            cmapSubTableFormat4.idDelta = new short[cmapSubTableFormat4.segCountX2 / 2];
            for (int i = 0; i < cmapSubTableFormat4.segCountX2 / 2; i++)
            {
                fs.Read(dataBuffer, 0, 2);
                // idDelta is read as signed Int16, while the other segment arrays are unsigned.
                cmapSubTableFormat4.idDelta[i] = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 0);
            }
            cmapSubTableFormat4.idRangeOffset = new ushort[cmapSubTableFormat4.segCountX2 / 2];
            for (int i = 0; i < cmapSubTableFormat4.segCountX2 / 2; i++)
            {
                fs.Read(dataBuffer, 0, 2);
                cmapSubTableFormat4.idRangeOffset[i] = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            }
            int glyphIdArrayLength = 0;
            // The glyphIdArray size is estimated as the total code span of every segment except
            // the last. Example: segments 0x20-0x7E and 0xFFFF-0xFFFF give 0x7E - 0x20 + 1 = 95
            // entries. With a single segment the loop doesn't run and the size is 0.
            for (int i = 0; i < (cmapSubTableFormat4.segCountX2 / 2 - 1); i++)
            {
                glyphIdArrayLength += cmapSubTableFormat4.endCount[i] - cmapSubTableFormat4.startCount[i] + 1;
            }
            // The estimate is clamped to 0 through the number of 16-bit words left before the end
            // of the whole file, not the subtable. A negative sum, possible when an endCount is
            // below its startCount, becomes 0, and an oversized span cannot allocate more than
            // could be read.
            long remainingGlyphIds = Math.Max(0L, (fs.Length - fs.Position) / 2);
            if (glyphIdArrayLength < 0)
            {
                glyphIdArrayLength = 0;
            }
            else if (glyphIdArrayLength > remainingGlyphIds)
            {
                glyphIdArrayLength = (int)remainingGlyphIds;
            }
            cmapSubTableFormat4.glyphIdArray = new ushort[glyphIdArrayLength];
            for (int i = 0; i < glyphIdArrayLength; i++)
            {
                fs.Read(dataBuffer, 0, 2);
                cmapSubTableFormat4.glyphIdArray[i] = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            }
            return cmapSubTableFormat4;
        }

        /// <summary>
        /// 获取符号合集
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <param name="locaTable">磁盘表对象</param>
        /// <returns>符号合集</returns>
        private GlyfTable GetGlyfTable(FileStream fs, LocaTable locaTable)
        {
            // The stream must be at the glyf table start; that position is the base for every loca
            // offset. One entry is produced per loca entry in the same order, so glyph index i in
            // the result matches loca index i. Example: base 5000 and loca offset 120 seek to
            // 5120.
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }
            if (locaTable == null)
            {
                throw new ArgumentNullException("locaTable");
            }

            var glyfTable = new GlyfTable();            
            var pos = fs.Position;
            foreach (var item in locaTable)
            {
                fs.Seek(pos + item.offset, SeekOrigin.Begin);
                glyfTable.Add(GetGlyfTableItem(fs, item));                
            }

            return glyfTable;
        }

        /// <summary>
        /// 获取符号项
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <param name="locaTableItem">偏移项</param>
        /// <returns>符号项</returns>
        private GlyfTableItem GetGlyfTableItem(FileStream fs, LocaTableItem locaTableItem)
        {
            // A loca length of 0 marks a glyph with no outline data; nothing is read and a freshly
            // constructed head is used. The body is parsed only when numberOfContours is positive
            // (a simple glyph). A negative count leaves an empty body.
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }
            if (locaTableItem == null)
            {
                throw new ArgumentNullException("locaTableItem");
            }

            var glyfTableItem = new GlyfTableItem();            
            glyfTableItem.GlyfTableItemHead = locaTableItem.length > 0 ? GetGlyfTableItemHead(fs) : new GlyfTableItemHead();
            glyfTableItem.GlyfTableItemBody = (glyfTableItem.GlyfTableItemHead.numberOfContours > 0) ? GetGlyfTableItemBody(fs, glyfTableItem.GlyfTableItemHead) : new GlyfTableItemBody();
            return glyfTableItem;
        }

        /// <summary>
        /// 获取符号项头部
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <returns>符号项头部</returns>
        private GlyfTableItemHead GetGlyfTableItemHead(FileStream fs)
        {
            // Reads the 10-byte glyph header: the contour count, then the bounding box, all signed
            // 16-bit.
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }

            var glyfTableItemHead = new GlyfTableItemHead();
            var dataBuffer = new byte[2];
            fs.Read(dataBuffer, 0, 2);
            glyfTableItemHead.numberOfContours = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            glyfTableItemHead.xMin = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            glyfTableItemHead.yMin = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            glyfTableItemHead.xMax = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            glyfTableItemHead.yMax = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 0);
            return glyfTableItemHead;
        }

        /// <summary>
        /// 获取符号项体部
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <param name="glyfTableItemHead">符号项头部</param>
        /// <returns>符号项体部</returns>
        private GlyfTableItemBody GetGlyfTableItemBody(FileStream fs, GlyfTableItemHead glyfTableItemHead)
        {
            // Parses a simple glyph in the order the data is stored: contour end points,
            // instruction bytes, packed flags, then the x and y coordinate streams. The coordinate
            // sizes depend on each point's flags, so these steps must stay in this order. The
            // caller only calls this with numberOfContours > 0, so Last() below always has an
            // element.
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }
            if (glyfTableItemHead == null)
            {
                throw new ArgumentNullException("glyfTableItemHead");
            }

            var glyfTableItemBody = new GlyfTableItemBody();
            glyfTableItemBody.endPtsOfContours = new List<ushort>();
            var dataBuffer = new byte[2];
            for (int i = 0; i < glyfTableItemHead.numberOfContours; i++)
            {
                fs.Read(dataBuffer, 0, 2);
                glyfTableItemBody.endPtsOfContours.Add(BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0));
            }
            // The point count is the last contour's end index plus one. Example: end points [3, 9]
            // mean contours over points 0-3 and 4-9, giving 10 points.
            glyfTableItemBody.numberOfPoints = (ushort)(glyfTableItemBody.endPtsOfContours.Last() + 1);
            fs.Read(dataBuffer, 0, 2);
            glyfTableItemBody.instructionLength = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            // With instructionLength 0, instructions stays null and no bytes are consumed.
            if (glyfTableItemBody.instructionLength > 0)
            {
                glyfTableItemBody.instructions = new byte[glyfTableItemBody.instructionLength];
                fs.Read(glyfTableItemBody.instructions, 0, glyfTableItemBody.instructionLength);
            }
            glyfTableItemBody.flags = new byte[glyfTableItemBody.numberOfPoints];
            for (int i = 0; i < glyfTableItemBody.numberOfPoints; i++)
            {
                // Flags are run-length packed: bit 3 means the next byte says how many more points
                // reuse this flag. Example: flag 0x09 followed by 2 fills three slots with 0x09
                // and advances i by 2 in the inner loop. The i + 1 bound stops a repeat count from
                // writing past the array, and ReadByte's -1 at end of stream ends the repeat at
                // once.
                var flag = (byte)fs.ReadByte();
                glyfTableItemBody.flags[i] = flag;
                if ((flag & 0x08) != 0)//Repeat: the next byte counts further copies of this flag
                {
                    for (int repeat = fs.ReadByte(); repeat > 0 && i + 1 < glyfTableItemBody.numberOfPoints; repeat--)
                    {
                        glyfTableItemBody.flags[++i] = flag;
                    }
                }
            }
            glyfTableItemBody.xCoordinates = new short[glyfTableItemBody.numberOfPoints];
            for (int i = 0; i < glyfTableItemBody.numberOfPoints; i++)
            {
                // Bit 1 selects a one-byte magnitude whose sign comes from bit 4 (set means
                // positive). Without bit 1, a set bit 4 means the same value as the previous
                // point, stored here as 0; otherwise a signed 16-bit value follows. Values are
                // per-point deltas as read, not accumulated positions. Example: bit 1 set, bit 4
                // clear and data byte 0x05 store -5.
                var bitArray = new BitArray(new byte[] { glyfTableItemBody.flags[i] });
                if (bitArray[1])//X-Short Vector
                {
                    fs.Read(dataBuffer, 0, 1);
                    glyfTableItemBody.xCoordinates[i] = bitArray[4] ? dataBuffer[0] : (short)(-dataBuffer[0]);
                }
                else
                {
                    if (bitArray[4])
                    {
                        glyfTableItemBody.xCoordinates[i] = 0;
                    }
                    else
                    {
                        fs.Read(dataBuffer, 0, 2);
                        glyfTableItemBody.xCoordinates[i] = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 0);
                    }
                }
            }
            glyfTableItemBody.yCoordinates = new short[glyfTableItemBody.numberOfPoints];
            for (int i = 0; i < glyfTableItemBody.numberOfPoints; i++)
            {
                // Same scheme with bits 2 and 5. The y data begins right after all x data, which
                // is why the two arrays are filled in separate passes.
                var bitArray = new BitArray(new byte[] { glyfTableItemBody.flags[i] });
                if (bitArray[2])//Y-Short Vector
                {
                    fs.Read(dataBuffer, 0, 1);
                    glyfTableItemBody.yCoordinates[i] = bitArray[5] ? dataBuffer[0] : (short)(-dataBuffer[0]);
                }
                else
                {
                    if (bitArray[5])
                    {
                        glyfTableItemBody.yCoordinates[i] = 0;
                    }
                    else
                    {
                        fs.Read(dataBuffer, 0, 2);
                        glyfTableItemBody.yCoordinates[i] = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 0);
                    }
                }
            }

            return glyfTableItemBody;
        }

        /// <summary>
        /// 获取头格式表
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <returns>头格式表</returns>
        private HeadTable GetHeadTable(FileStream fs)
        {
            // Expects the stream at the head table start. It skips version, fontRevision,
            // checkSumAdjustment and magicNumber (16 bytes), and later the two 8-byte timestamps.
            // The remaining fields are read in file order up to indexToLocFormat, which
            // GetLocaTable uses to choose 2- or 4-byte offsets.
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }

            var headTable = new HeadTable();
            fs.Seek(4, SeekOrigin.Current);//version - Fixed 4 byte
            fs.Seek(4, SeekOrigin.Current);//fontRevision - Fixed 4 byte
            fs.Seek(4, SeekOrigin.Current);//checkSumAdjustment -  unit32 4 byte
            fs.Seek(4, SeekOrigin.Current);//magicNumber - unit32 4 byte
            var dataBuffer = new byte[2];
            fs.Read(dataBuffer, 0, 2);
            headTable.flags = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            headTable.unitsPerEm = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Seek(8, SeekOrigin.Current);//created - longDateTime 8 byte
            fs.Seek(8, SeekOrigin.Current);//modified - longDateTime 8 byte
            fs.Read(dataBuffer, 0, 2);
            headTable.xMin = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            headTable.yMin = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            headTable.xMax = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            headTable.yMax = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            headTable.macStyle = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            headTable.lowestRecPPEM = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            headTable.fontDirectionHint = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            headTable.indexToLocFormat = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 0);
            return headTable;
        }

        /// <summary>
        /// 获取水平表头格式
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <returns>水平表头格式</returns>
        private HheaTable GetHheaTable(FileStream fs)
        {
            // Skips the 4-byte version and reads only ascender, descender and lineGap; the rest of
            // the table is not consumed.
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }

            var hheaTable = new HheaTable();
            fs.Seek(4, SeekOrigin.Current);//version - Fixed 4 byte
            var dataBuffer = new byte[2];
            fs.Read(dataBuffer, 0, 2);
            hheaTable.ascender = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            hheaTable.descender = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            hheaTable.lineGap = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 0);

            return hheaTable;
        }

        /// <summary>
        /// 获取表格位置表
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <param name="tableDirectoryItem">表格目录项</param>
        /// <param name="headTable">头格式表</param>
        /// <param name="maxpTable">分析表</param>
        /// <returns>表格位置表</returns>
        private LocaTable GetLocaTable(FileStream fs, TableDirectoryItem tableDirectoryItem, HeadTable headTable, MaxpTable maxpTable)
        {
            // Expects the stream at the loca table start; tableDirectoryItem is the glyf record.
            // Format 0 stores half offsets as uint16 and format 1 stores full uint32 offsets; any
            // other value returns an empty table. The method reads maxp.numGlyphs entries and
            // derives each length from the next offset.
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }
            if (headTable == null)
            {
                throw new ArgumentNullException("headTable");
            }
            var locaTable = new LocaTable();
            if (headTable.indexToLocFormat == 1 || headTable.indexToLocFormat == 0)//长偏移主表 - Uint32 4 byte；短偏移主表 - Uint16 2 byte，存偏移的一半
            {
                var dataBuffer = new byte[headTable.indexToLocFormat == 1 ? 4 : 2];
                for (int i = 0; i < maxpTable.numGlyphs; i++)
                {
                    fs.Read(dataBuffer, 0, dataBuffer.Length);
                    // Example for the short format: a stored 0x0010 becomes offset 32.
                    var offset = headTable.indexToLocFormat == 1 ? (int)(BitConverter.ToUInt32(dataBuffer.Reverse().ToArray(), 0)) : BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0) * 2;
                    locaTable.Add(new LocaTableItem { offset = offset });
                    if (i > 0)
                    {
                        // Example: offsets 0, 32 and 80 give lengths 32 and 48 for the first two
                        // glyphs; the last length is set after the loop.
                        locaTable[i - 1].length = locaTable[i].offset - locaTable[i - 1].offset;
                    }
                }
                // The last glyph runs to the end of glyf. Example: glyf length 200 minus offset 80
                // gives 120.
                locaTable.Last().length = (int)(tableDirectoryItem.length - locaTable.Last().offset);
            }
            return locaTable;
        }

        /// <summary>
        /// 获取分析表
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <returns>分析表</returns>
        private MaxpTable GetMaxpTable(FileStream fs)
        {
            // Skips the 4-byte version and reads numGlyphs, which sets how many loca entries are
            // read.
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }

            var maxpTable = new MaxpTable();
            fs.Seek(4, SeekOrigin.Current);//version - Fixed 4 byte
            var dataBuffer = new byte[2];
            fs.Read(dataBuffer, 0, 2);
            maxpTable.numGlyphs = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            return maxpTable;
        }

        /// <summary>
        /// 获取命名表
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <param name="tableDirectoryItem">表格目录项</param>
        /// <returns>命名表</returns>
        private NameTable GetNameTable(FileStream fs, TableDirectoryItem tableDirectoryItem)
        {
            // Expects the stream at the name table start. It reads the 6-byte header, then
            // numberOfRecords 12-byte records. For each record it jumps to table offset +
            // storageOffset + stringOffset to read the string, then returns to the next record.
            // With no records, NameRecords stays unassigned.
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }
            if (tableDirectoryItem == null)
            {
                throw new ArgumentNullException("tableDirectoryItem");
            }

            var nameTable = new NameTable();
            var dataBuffer = new byte[2];
            var nameHeader = new NameHeader();
            fs.Read(dataBuffer, 0, 2);
            nameHeader.format = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            nameHeader.numberOfRecords = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            nameHeader.storageOffset = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
            nameTable.NameHeader = nameHeader;
            
            if (nameHeader.numberOfRecords > 0)
            {
                nameTable.NameRecords = new List<NameRecord>();
            }
            for (int i = 0; i < nameHeader.numberOfRecords; i++)
            {
                var nameRecord = new NameRecord();
                fs.Read(dataBuffer, 0, 2);
                nameRecord.platformID = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
                fs.Read(dataBuffer, 0, 2);
                nameRecord.encodingID = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
                fs.Read(dataBuffer, 0, 2);
                nameRecord.languageID = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
                fs.Read(dataBuffer, 0, 2);
                nameRecord.nameID = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
                fs.Read(dataBuffer, 0, 2);
                nameRecord.stringLength = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
                fs.Read(dataBuffer, 0, 2);
                nameRecord.stringOffset = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 0);
                var pos = fs.Position;
                var nameString = new byte[nameRecord.stringLength];

                // Example: a table at 1000 with storageOffset 126 and stringOffset 40 reads the
                // string starting at byte 1166.
                fs.Seek(tableDirectoryItem.offset + nameHeader.storageOffset + nameRecord.stringOffset, SeekOrigin.Begin);

                fs.Read(nameString, 0, nameRecord.stringLength);
                // Platforms 0 and 3 store UTF-16 big-endian text, while platform 1 bytes are
                // decoded with the default code page. Records for any other platform keep no
                // nameString.
                if (nameRecord.platformID == 0)
                {
                    nameRecord.nameString = Encoding.BigEndianUnicode.GetString(nameString);
                }
                else if (nameRecord.platformID == 1)
                {
                    nameRecord.nameString = Encoding.Default.GetString(nameString);
                }
                else if (nameRecord.platformID == 3)
                {
                    nameRecord.nameString = Encoding.BigEndianUnicode.GetString(nameString);
                }
                // Returning to the saved position is what lets the next record header be read in
                // sequence.
                fs.Seek(pos, SeekOrigin.Begin);
                nameTable.NameRecords.Add(nameRecord);
            }

            return nameTable;
        }

        /// <summary>
        /// 获取OS/2和Windows 指标表
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <returns>OS/2和Windows 指标表</returns>
        private Os2Table GetOs2Table(FileStream fs)
        {
            // Expects the stream at the OS/2 table start. It skips the 2-byte version and reads
            // each field in file order through usMaxContext without checking the version. Two-byte
            // fields are read into indexes 0-1, reversed, then converted at index 2. Example:
            // usWeightClass bytes 0x01 0x90 give 0x0190 = 400.
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }

            var os2Table = new Os2Table();
            fs.Seek(2, SeekOrigin.Current);
            var dataBuffer = new byte[4];
            fs.Read(dataBuffer, 0, 2);
            os2Table.xAvgCharWidth = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.usWeightClass = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.usWidthClass = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.fsType = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.ySubscriptXSize = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.ySubscriptYSize = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.ySubscriptXOffset = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.ySubscriptYOffset = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.ySuperscriptXSize = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.ySuperscriptYSize = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.ySuperscriptXOffset = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.ySuperscriptYOffset = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.yStrikeoutSize = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.yStrikeoutPosition = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.sFamilyClass = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            // The ten PANOSE bytes sit between sFamilyClass and the Unicode range fields, so this
            // call must stay at this point in the sequence.
            os2Table.panose = this.GetOs2TablePanose(fs);
            fs.Read(dataBuffer, 0, 4);
            os2Table.ulUnicodeRange1 = BitConverter.ToUInt32(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 4);
            os2Table.ulUnicodeRange2 = BitConverter.ToUInt32(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 4);
            os2Table.ulUnicodeRange3 = BitConverter.ToUInt32(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 4);
            os2Table.ulUnicodeRange4 = BitConverter.ToUInt32(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 4);
            // The vendor ID is four raw bytes decoded with the default code page, without byte
            // swapping.
            os2Table.achVendID = Encoding.Default.GetString(dataBuffer);
            fs.Read(dataBuffer, 0, 2);
            os2Table.fsSelection = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.usFirstCharIndex = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.usLastCharIndex = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.sTypoAscender = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.sTypoDescender = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.sTypoLineGap = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.usWinAscent = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.usWinDescent = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 4);
            os2Table.ulCodePageRange1 = BitConverter.ToUInt32(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 4);
            os2Table.ulCodePageRange2 = BitConverter.ToUInt32(dataBuffer.Reverse().ToArray(), 0);
            fs.Read(dataBuffer, 0, 2);
            os2Table.sxHeight = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.sCapHeight = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.usDefaultChar = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.usBreakChar = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            os2Table.usMaxContext = BitConverter.ToUInt16(dataBuffer.Reverse().ToArray(), 2);

            return os2Table;
        }

        /// <summary>
        /// Reads the ten one-byte PANOSE classification values in order; single bytes need no
        /// swapping.
        /// </summary>
        private Panose GetOs2TablePanose(FileStream fs)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }

            var panose = new Panose();
            var dataBuffer = new byte[10];
            fs.Read(dataBuffer, 0, 10);
            panose.bFamilyType = dataBuffer[0];
            panose.bSerifStyle = dataBuffer[1];
            panose.bWeight = dataBuffer[2];
            panose.bProportion = dataBuffer[3];
            panose.bContrast = dataBuffer[4];
            panose.bStrokeVariation = dataBuffer[5];
            panose.bArmStyle = dataBuffer[6];
            panose.bLetterform = dataBuffer[7];
            panose.bMidline = dataBuffer[8];
            panose.bXHeight = dataBuffer[9];
            return panose;
        }

        /// <summary>
        /// Expects the stream at the post table start; only the fixed header is parsed, and no
        /// glyph names are read.
        /// </summary>
        private PostTable GetPostTable(FileStream fs)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }

            var postTable = new PostTable
            {
                PostHeader = this.GetPostHeader(fs)
            };
            return postTable;
        }

        private PostHeader GetPostHeader(FileStream fs)
        {
            if (fs == null || fs.Length == 0)
            {
                throw new ArgumentNullException("fs");
            }

            var postHeader = new PostHeader();
            var dataBuffer = new byte[4];
            fs.Read(dataBuffer, 0, 4);            
            // A Fixed 16.16 value is split after reversal: index 2 holds the first two file bytes
            // (integer part) and index 0 the last two (fraction). Example: bytes 00 03 00 00 give
            // high 3 and low 0, i.e. format 3.0.
            postHeader.formatType = new Fixed { high = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2), low = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 0) };//Fixed (16.16)
            fs.Read(dataBuffer, 0, 4);
            postHeader.italicAngle = new Fixed { high = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2), low = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 0) };//Fixed (16.16)            
            fs.Read(dataBuffer, 0, 2);
            // underlinePosition and underlineThickness use the two-byte read with conversion at
            // index 2, as in the OS/2 reader.
            postHeader.underlinePosition = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 2);
            postHeader.underlineThickness = BitConverter.ToInt16(dataBuffer.Reverse().ToArray(), 2);
            fs.Read(dataBuffer, 0, 4);//Set to 0 if the font is proportionally spaced, non-zero if the font is not proportionally spaced (i.e. monospaced)
            postHeader.isFixedPitch = BitConverter.ToUInt32(dataBuffer.Reverse().ToArray(), 0);            

            return postHeader;
        }
    }
}
