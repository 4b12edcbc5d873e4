/*
 * Lists property fields for an object type; fields may nest further objects.
 */
using System.Collections.Generic;

namespace Ralsafen.WebApi.Common
{
    public class ObjectProperties
    {
        public string ObjectType { get; set; }
        public List<PropertyField> Properties { get; set; }
    }
}
