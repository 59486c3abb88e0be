/*
 * Data holder for a major: its name and its school's ID.
 */
namespace Components.Model
{
    /// <summary>
    /// 专业
    /// </summary>
    public class Mmajor
    {
        public string Name { get; set; }

        public int SchoolID { get; set; }
    }
}
