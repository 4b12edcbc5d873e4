/*
 * Pairs a model name with a list of scene layer names.
 */
using System.Collections.Generic;

namespace Ralsafen.WebApi.Common
{
    public class ModelInformation
    {
        public string Name { get; set; }
        public List<string> SceneLayers { get; set; }
    }
}
