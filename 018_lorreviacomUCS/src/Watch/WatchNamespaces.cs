// Namespaces the watch engine and the service bases name in using lines but that hold no class of
// the tree; declared empty so that the using lines resolve. (lorrevia.com.UCS.System and
// lorrevia.com.Bridge.WebProxy would hide System and System.Net.WebProxy inside the product's
// namespaces, so their two using lines were dropped instead.)
namespace lorrevia.com.Bridge.Common.Helper { }
namespace lorrevia.com.Bridge.Memorandum { }
namespace lorrevia.com.Bridge.Database { }
namespace lorrevia.com.Bridge.LogCommon { }
namespace lorrevia.com.Bridge.Owner { }
namespace lorrevia.com.UCS.Model { }
namespace lorrevia.com.UCS.Monitor.DB { }
namespace lorrevia.com.UCS.Monitor.ENV { }
namespace lorrevia.com.UCS.Watch.Native { }
