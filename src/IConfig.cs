/*
 * Declares one method that takes table data as rows of string cells.
 */
using System.Collections.Generic;
public interface IConfig
    {
       void resetData(List<List<string>> data);
    }
