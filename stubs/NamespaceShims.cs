// Shim: namespaces that printThousand imports and that the packages here do not have; nothing in
// them is called.
namespace suihkulokki { }
namespace iTextSharp.awt.geom { }
