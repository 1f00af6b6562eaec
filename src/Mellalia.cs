// The client's XML is that of System.Xml.Linq; Mellalia.Xml names it for the files that use it.
global using XElement = System.Xml.Linq.XElement;

namespace Mellalia.Xml
{
}
