// Stand-in for the EM_GC_RP plug-in namespace: Menu and Options import it and use nothing from it.
namespace EM_GC_RP
{
}
