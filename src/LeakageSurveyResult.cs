using System;

namespace NorraDex
{
    /// <summary>
    /// One result of a leakage survey. FstFile keeps and saves a list of them.
    /// </summary>
    [Serializable]
    public class LeakageSurveyResult
    {
    }
}
