// Namespaces that src/ imports without using a type of them: a using needs a type in each.
namespace System.Windows.Ink { class NamespaceMarker { } }
namespace System.Windows.Media.Animation { class NamespaceMarker { } }
namespace System.Windows.Documents { class NamespaceMarker { } }
namespace System.Windows.Automation { class NamespaceMarker { } }
namespace System.Windows.Automation.Peers { class NamespaceMarker { } }
namespace System.Windows.Automation.Provider { class NamespaceMarker { } }
namespace System.Windows.Controls.DomainServices { class NamespaceMarker { } }
namespace Telerik.Windows { class NamespaceMarker { } }
namespace Telerik.Windows.Controls.GridView { class NamespaceMarker { } }
