/*
 * Records a search string and type with its matches; each match has a name, type and list of uint
 * mesh object numbers.
 */
using System.Collections.Generic;

namespace Ralsafen.WebApi.Common
{
    public class SearchResults
    {
        public string Search { get; set; }
        public string SearchType { get; set; }
        public List<SearchResult> Results { get; set; }
    }
    public class SearchResult
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public List<uint> MeshObjects { get; set; }
    }

}
