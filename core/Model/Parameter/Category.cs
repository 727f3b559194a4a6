/*
 * Gives the area categories for each project type. GetCategories builds a fresh list on each call:
 * it starts with an empty-code "(none)" choice and then adds the codes for the given type. TelAviv
 * and Russia have their own codes, and None, Israel and any other value fall to the default list.
 */
using System.Collections.Generic;

namespace Zenvavan.TalvaVel.Tools.Model.Parameter
{
    public enum CategoryType { Character, Integer, Number, Boolean, Date }

    /// <summary>An area category of the code list; the first of each list is the empty choice.</summary>
    public class Category
    {
        public Category(string code, string name, CategoryType categoryType)
        {
            Code = code;
            Name = name;
            CategoryType = categoryType;
        }

        public string Code { get; }
        public string Name { get; }
        public CategoryType CategoryType { get; }

        /// <summary>
        /// An empty code shows only the name, so the first entry reads "(none)". Otherwise code and
        /// name are joined with a space, giving "1 Main area".
        /// </summary>
        public override string ToString() => string.IsNullOrEmpty(Code) ? Name : Code + " " + Name;

        public static List<Category> GetCategories(ProjectType projectType)
        {
            // The empty choice is typed Character and is always added first, so index 0 is the
            // no-category entry for every project type.
            var list = new List<Category> { new Category(string.Empty, "(none)", CategoryType.Character) };
            switch (projectType)
            {
                case ProjectType.TelAviv:
                    list.Add(new Category("TA1", "Main area", CategoryType.Number));
                    list.Add(new Category("TA2", "Service area", CategoryType.Number));
                    list.Add(new Category("TA3", "Balcony", CategoryType.Number));
                    break;
                case ProjectType.Russia:
                    list.Add(new Category("R1", "Living area", CategoryType.Number));
                    list.Add(new Category("R2", "Common area", CategoryType.Number));
                    break;
                // The default branch covers None and Israel. Israel, for example, gets four
                // entries: (none), 1, 2 and 3, and Parking is typed Integer rather than Number.
                default:
                    list.Add(new Category("1", "Main area", CategoryType.Number));
                    list.Add(new Category("2", "Service area", CategoryType.Number));
                    list.Add(new Category("3", "Parking", CategoryType.Integer));
                    break;
            }
            return list;
        }
    }
}
