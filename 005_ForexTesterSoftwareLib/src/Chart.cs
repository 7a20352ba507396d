using System;

namespace ForexTesterSoftware.Lib
{
    /// <summary>
    /// A chart of a terminal, known by the path of its .chr file. Two charts are equal when their
    /// paths are (ignoring case); a chart without a path equals only another one without a path.
    /// </summary>
    [Serializable]
    public class Chart
    {
        public Chart()
        {
        }

        public Chart(string path)
        {
            Path = path;
        }

        public string Path { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as Chart;
            return other != null && string.Equals(Path, other.Path, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return Path == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Path);
        }

        public override string ToString()
        {
            return Path ?? "";
        }
    }
}
