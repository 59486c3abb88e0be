/*
 * Data holder that pairs a school's ID with its name.
 */
namespace Components.Model
{
    /// <summary>
    /// 学院
    /// </summary>
    public class Mschool
    {
        public int SchoolID { get; set; }

        public string SchoolName { get; set; }
    }
}
