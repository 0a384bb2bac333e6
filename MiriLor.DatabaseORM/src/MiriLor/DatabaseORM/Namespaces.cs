// Namespaces that entity files name in a `using` but that hold nothing those files use; they are
// declared here so the usings resolve.

namespace MiriLor.Definition { }

namespace MiriLor.DatabaseORM.Definitions.Model { }

namespace MiriLor.DatabaseORM.Utility.Extensions { }
