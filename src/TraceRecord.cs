using System.Collections.Generic;

/// <summary>
/// This class contains a trace entry with its level, label, category and measurement.
/// </summary>
public class TraceRecord
{
    private Measurement m_measurement;

    /// <summary>
    /// level
    /// </summary>
    private int m_level;

    /// <summary>
    /// label
    /// </summary>
    private string m_label;

    /// <summary>
    /// summary
    /// </summary>
    private string m_summary;

    /// <summary>
    /// category
    /// </summary>
    private string m_category;

    /// <summary>
    /// Set attributes from the provided values and build the summary.
    /// </summary>
    /// <param name="label"></param>
    /// <param name="category"></param>
    /// <param name="level"></param>
    /// <param name="measurement"></param>
    public TraceRecord(string label, string category, int level, Measurement measurement)
    {
        Label = label;
        Category = category;
        Level = level;
        m_measurement = measurement;
        // The summary is fixed at construction from the raw arguments; the setters are private, so
        // it cannot drift from Label, Level and Category. A null label or category formats as
        // empty text, e.g. "load, 2, ".
        Summary = string.Format("{0}, {1}, {2}", label, level, category);
    }

    /// <summary>
    /// level
    /// </summary>
    public int Level
    {
        get { return m_level; }
        private set { m_level = value; }
    }

    /// <summary>
    /// label
    /// </summary>
    public string Label
    {
        get { return m_label; }
        private set { m_label = value; }
    }

    /// <summary>
    /// summary
    /// </summary>
    public string Summary
    {
        get { return m_summary; }
        private set { m_summary = value; }
    }

    /// <summary>
    /// category
    /// </summary>
    public string Category
    {
        get { return m_category; }

        private set { m_category = value; }
    }

    /// <summary>
    /// total of the measurement
    /// </summary>
    public long Total
    {
        // Reads the measurement on each call, so a null measurement passed to the constructor only
        // fails here or in Properties.
        get { return m_measurement.Total; }
    }

    /// <summary>
    /// Returns all attributes as a dictionary.
    /// </summary>
    public Dictionary<string, object> Properties
    {
        get
        {
            var dict = new Dictionary<string, object>();

            // Category is listed under the key "Document" rather than its own name.
            dict.Add("Document", Category);

            // Each call builds a fresh dictionary, so callers may change it freely. Dictionary.Add
            // throws ArgumentException on a repeated key, so a measurement entry keyed "Document"
            // would make this getter fail.
            foreach (var keyPair in m_measurement.ToMap())
            {
                dict.Add(keyPair.Key, keyPair.Value);
            }

            return dict;
        }
    }
}
