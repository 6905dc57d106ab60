using System;
using System.Collections.Generic;
using System.Linq;
using TimeMachine.Helpers;

namespace TimeMachine
{
    /// <summary>
    /// A group of families that Settings switches on or off as a whole.
    /// </summary>
    public class ProductCategory
    {
        public string CategoryName { get; set; }
        public List<Family> FamilyList { get; set; }

        /// <summary>
        /// Name of the registry value that keeps IfShowInPNGenerator.
        /// </summary>
        public string RegistryName { get; set; }

        /// <summary>
        /// Whether the part-number generator offers this category's families. Kept in the registry,
        /// so the choice survives a restart; a category with no stored value is shown.
        /// </summary>
        public bool IfShowInPNGenerator
        {
            get
            {
                object value = RegistryHelper.GetValue(RegistryName);
                return value == null || Convert.ToBoolean(value);
            }
            set
            {
                RegistryHelper.SetValue(RegistryName, value);
            }
        }

        /// <summary>
        /// The names of this category's families.
        /// </summary>
        public List<string> GetList()
        {
            return FamilyList.Select(it => it.FamilyName).ToList();
        }
    }
}
