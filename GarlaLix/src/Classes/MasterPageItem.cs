/*
 * A menu entry that holds an id, a title and an icon value.
 */
namespace GarlaLix.Classes
{
    public class MasterPageItem
    {
        public int id { get; set; }
        public string Title { get; set; }
        public string Icon { get; set; }
    }
}
