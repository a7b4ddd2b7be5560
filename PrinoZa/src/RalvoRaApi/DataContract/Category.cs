/*
 * Category with an identifier, a name and its list of selectable items.
 */
using System.Collections.Generic;

namespace PrinoZa.RalvoRaApi.DataContract
{
    public class Category
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public List<CategoryItem> Items { get; set; }
    }
}
