/*
 * Holds a settable list of scene layer names, null until assigned.
 */
using System.Collections.Generic;

namespace Ralsafen.WebApi.Common
{
    public class ClientSceneLayerFiltering
    {
        public List<string> SceneLayers { get; set; }
    }
}
