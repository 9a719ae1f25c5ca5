// Stand-in for the Sunisoft IrisSkin skin engine, a commercial skin renderer that is not rebuilt here.
// It keeps the values the editors set and draws nothing; SerialNumber is never checked or filled.
using System.ComponentModel;

namespace Sunisoft.IrisSkin
{
    public class SkinEngine : Component
    {
        public SkinEngine()
        {
            this.Active = true;
        }

        public SkinEngine(Component component) : this()
        {
        }

        public bool Active { get; set; }

        public string SkinFile { get; set; }

        public bool BuiltIn { get; set; }

        public string SerialNumber { get; set; }
    }
}
