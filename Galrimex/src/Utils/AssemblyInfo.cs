namespace Galrimex.Utils
{
    public class AssemblyInfo
    {
        public string Title { get; }

        public string Description { get; }

        public string Company { get; }

        public string Product { get; }

        public string Copyright { get; }

        public string Trademark { get; }

        public string AssemblyVersion { get; }

        public string FileVersion { get; }

        public AssemblyInfo(string title = null,
            string description = null,
            string company = null,
            string product = null,
            string copyright = null,
            string trademark = null,
            string assemblyVersion = null,
            string fileVersion = null)
        {
            Title = title;
            Description = description;
            Company = company;
            Product = product;
            Copyright = copyright;
            Trademark = trademark;
            AssemblyVersion = assemblyVersion;
            FileVersion = fileVersion;
        }
    }
}
