using Microsoft.ApplicationBlocks.Data;

namespace Ixvoto.Renvora.Persistence
{}
