/*
 * One named, categorized property with string type and value, plus a list of nested objects.
 */
using System.Collections.Generic;

namespace Ralsafen.WebApi.Common
{
    public class PropertyField
    {
        public string Name { get; set; }
        public string Category { get; set; }
        public string PropertyType { get; set; }
        public string Value { get; set; }
        public List<ObjectProperties> Values { get; set; }
    }
}
