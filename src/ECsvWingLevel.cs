/*
 * Wing level row whose attrs strings are "name:value" pairs. attr parses them into a new
 * dictionary keyed by CsvKey on every read. For example, "attack:15" yields attack 15, and a
 * repeated name keeps its last value.
 */
using System;
using System.Collections.Generic;

public class ECsvWingLevel : ECsvBase
{
    public uint exp;
    public string[] attrs;

    public Dictionary<CsvKey, int> attr
    {
        get
        {
            Dictionary<CsvKey, int> values = new Dictionary<CsvKey, int>();
            foreach (string pair in attrs)
            {
                string[] kv = pair.Split(':');
                values[(CsvKey)Enum.Parse(typeof(CsvKey), kv[0])] = int.Parse(kv[1]);
            }
            return values;
        }
    }
}
