namespace Evvotix.Models
{
    /// <summary>
    /// One birth-year choice for a picker: id is the year itself and name is the same year as
    /// text, so pickers show name and forms store id.
    /// </summary>
    public class YearsOfBirth
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
