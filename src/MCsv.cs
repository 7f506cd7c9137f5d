/*
 * Loads CSV tables from Resources/Csv into typed row objects and caches them by row type. Init
 * fills two simple lookups: text strings from the "Str" table and integer costs from the "Cost"
 * table. GetDict reads a table on its first request, maps header names to public fields of T by
 * reflection, parses each cell into the field's type, and keys the rows by id. Get, TryGetValue
 * and the query helpers all go through GetDict. CleanDictCache empties the typed cache so that the
 * next access reloads from the assets.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class MCsv : LSingleton<MCsv>
{
    /// <summary>
    /// Typed tables cached by row type, filled lazily by GetDict and emptied by CleanDictCache.
    /// </summary>
    private Dictionary<Type, Dictionary<uint, ECsvBase>> mDicts = new Dictionary<Type, Dictionary<uint, ECsvBase>>();
    private Dictionary<string, string> mStrings = new Dictionary<string, string>();
    private Dictionary<int, int> mCosts = new Dictionary<int, int>();

    public const int Cost_ShopGril = 1;
    public const int Cost_Bless = 2;
    public const int Cost_Clear = 3;

    public void Init()
    {
        mStrings.Clear();
        // Both Init tables expect the key in column 0 and the value in column 1, so every row
        // needs at least two cells. When a key repeats, the last row wins.
        foreach (string[] row in Rows("Str"))
        {
            mStrings[row[0]] = row[1];
        }
        mCosts.Clear();
        foreach (string[] row in Rows("Cost"))
        {
            int key;
            // Rows whose key is not an integer, such as a header row, are skipped, but a
            // non-numeric value in column 1 throws.
            if (int.TryParse(row[0], out key))
            {
                mCosts[key] = int.Parse(row[1]);
            }
        }
    }

    public int Cost(int key)
    {
        int value;
        // A missing key returns 0, because TryGetValue leaves the default in value.
        mCosts.TryGetValue(key, out value);
        return value;
    }

    public void CleanDictCache()
    {
        mDicts.Clear();
    }

    public string Str(string key, params object[] args)
    {
        string text;
        if (!mStrings.TryGetValue(key, out text))
        {
            // An unknown key returns the key itself, so missing text shows up as its key.
            return key;
        }
        // string.Format runs only when args are given, so braces in text read without args stay as
        // they are.
        return args == null || args.Length == 0 ? text : string.Format(text, args);
    }

    public T Get<T>(uint id, bool quiet = false) where T : ECsvBase
    {
        T row;
        // A missing row returns null and is logged unless quiet is set.
        if (!TryGetValue(id, out row) && !quiet)
        {
            LUtil.LogError(typeof(T).Name + " has no row " + id);
        }
        return row;
    }

    public bool TryGetValue<T>(uint id, out T row) where T : ECsvBase
    {
        ECsvBase value;
        // The first call for a row type loads its table.
        bool found = GetDict<T>().TryGetValue(id, out value);
        row = value as T;
        return found;
    }

    public Dictionary<uint, ECsvBase> GetDict<T>(string tableName = null) where T : ECsvBase
    {
        Dictionary<uint, ECsvBase> dict;
        if (mDicts.TryGetValue(typeof(T), out dict))
        {
            return dict;
        }
        dict = new Dictionary<uint, ECsvBase>();
        // The default table name drops the first four characters of the type name, so ECsvItem
        // reads "Csv/Item".
        List<string[]> rows = Rows(tableName ?? typeof(T).Name.Substring(4));
        // Row 0 holds the field names; data rows start at 1.
        for (int i = 1; i < rows.Count; i++)
        {
            T row = Activator.CreateInstance<T>();
            // Cells beyond the header are ignored, and a short row leaves its remaining fields at
            // their defaults.
            for (int c = 0; c < rows[0].Length && c < rows[i].Length; c++)
            {
                // Header names must match public field names exactly; columns with no matching
                // field are ignored.
                FieldInfo field = typeof(T).GetField(rows[0][c]);
                if (field != null)
                {
                    field.SetValue(row, Parse(field.FieldType, rows[i][c]));
                }
            }
            // A later row with the same id overwrites an earlier one, and a row without an id
            // column takes 0.
            dict[row.id] = row;
        }
        mDicts[typeof(T)] = dict;
        return dict;
    }

    /// <summary>
    /// Converts a cell to the target type. Arrays split on '|' and parse each part recursively,
    /// strings pass through, types with a string constructor get that constructor, and all other
    /// types go through Convert.ChangeType. For example, "3|5|7" parsed into uint[] gives {3, 5,
    /// 7}.
    /// </summary>
    private static object Parse(Type type, string text)
    {
        if (type.IsArray)
        {
            // An empty cell becomes an empty array, not an array holding one empty element.
            string[] parts = text.Length == 0 ? new string[0] : text.Split('|');
            Array array = Array.CreateInstance(type.GetElementType(), parts.Length);
            for (int i = 0; i < parts.Length; i++)
            {
                array.SetValue(Parse(type.GetElementType(), parts[i]), i);
            }
            return array;
        }
        if (type == typeof(string))
        {
            return text;
        }
        ConstructorInfo ctor = type.GetConstructor(new Type[] { typeof(string) });
        if (ctor != null)
        {
            return ctor.Invoke(new object[] { text });
        }
        // An empty cell becomes the type's default, such as 0 for numbers; ChangeType parses with
        // the current culture.
        return text.Length == 0 ? Activator.CreateInstance(type) : Convert.ChangeType(text, type);
    }

    private static List<string[]> Rows(string table)
    {
        List<string[]> rows = new List<string[]>();
        // A missing asset gives an empty list, so the table reads as empty instead of failing.
        TextAsset asset = Resources.Load("Csv/" + table) as TextAsset;
        if (asset == null)
        {
            return rows;
        }
        // The text is split on '\n' before cells are parsed, so a quoted cell cannot span lines.
        // Blank lines are dropped and a trailing '\r' is removed so that CRLF files load.
        foreach (string line in asset.text.Split('\n'))
        {
            if (line.Trim().Length > 0)
            {
                rows.Add(SplitLine(line.TrimEnd('\r')));
            }
        }
        return rows;
    }

    /// <summary>
    /// Splits a line on commas outside double quotes. A doubled quote inside quotes yields one
    /// quote, and the enclosing quote marks are dropped. For example, a,"b,""c""",d gives a, then
    /// b,"c", then d.
    /// </summary>
    private static string[] SplitLine(string line)
    {
        List<string> cells = new List<string>();
        System.Text.StringBuilder cell = new System.Text.StringBuilder();
        bool quoted = false;
        for (int i = 0; i < line.Length; i++)
        {
            char ch = line[i];
            if (ch == '"' && quoted && i + 1 < line.Length && line[i + 1] == '"')
            {
                cell.Append('"');
                i++;
            }
            else if (ch == '"')
            {
                quoted = !quoted;
            }
            else if (ch == ',' && !quoted)
            {
                cells.Add(cell.ToString());
                cell.Length = 0;
            }
            else
            {
                cell.Append(ch);
            }
        }
        // The last cell is always added, so a trailing comma produces an empty final cell.
        cells.Add(cell.ToString());
        return cells.ToArray();
    }

    public List<uint> GetSkill_ByJobType(uint job, SkillType type)
    {
        List<uint> ids = new List<uint>();
        // Scans every skill row, so the result follows the cached dictionary's order.
        foreach (ECsvSkill row in GetDict<ECsvSkill>().Values)
        {
            if (row.job == job && row.type == (int)type)
            {
                ids.Add(row.id);
            }
        }
        return ids;
    }

    public ECsvSkillLv GetSkillLv(uint id, uint lv)
    {
        // Level rows are keyed id * 100 + lv, so skill 12 at level 3 is row 1203. A missing row
        // returns null without logging.
        return Get<ECsvSkillLv>(id * 100 + lv, true);
    }

    public List<ECsvTalent> JobToTalents(int job)
    {
        List<ECsvTalent> talents = new List<ECsvTalent>();
        foreach (ECsvTalent row in GetDict<ECsvTalent>().Values)
        {
            // A talent matches when its jobs array contains the job.
            if (Array.IndexOf(row.jobs, (uint)job) >= 0)
            {
                talents.Add(row);
            }
        }
        return talents;
    }
}
