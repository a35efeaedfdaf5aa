// The game's own namespaces that its files name in `using` lines though nothing is declared in them.
namespace Calrivio.control { }
namespace Calrivio.render { }
namespace pot.Auth { }
namespace pot.CommonParameter { }
namespace pot.Extension { }
namespace pot.Library { }
namespace pot.Serialize { }
namespace pot.calculator { }
namespace pot.conf { }
namespace pot.json { }
namespace pot.loader { }
namespace pot.menu { }
namespace pot.menu_data { }
namespace pot.resource { }
namespace pot.settings { }
namespace pot.util { }
