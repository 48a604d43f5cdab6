/*
 * Holds field values in an ArrayList and flattens them into one tab-separated string.
 */
using System.Collections;

class FieldValueList : ArrayList
{
    public string JoinItems()
    {
        string retValue;
        string[] array;

        retValue = string.Empty;
        // ToArray with typeof(string) throws if any item is not a string; an empty list joins to
        // an empty string.
        array = (string[])this.ToArray(typeof(string));
        retValue = string.Join("\t", array); //Do not localize

        return retValue;

    }

    public bool HasItems()
    {
        return this.Count > 0;
    }
}
