/*
 * One selectable entry inside a Category, identified by an integer ID.
 */
namespace PrinoZa.RalvoRaApi.DataContract
{
    public class CategoryItem
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
