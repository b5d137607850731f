// Namespaces of the reporting library that the report files import without using a type of them.
namespace JalreRex.Commons.Services.Reporting
{
    internal static class EspacioReporting
    {
    }
}

namespace JalreRex.Commons.Entities
{
    internal static class EspacioEntities
    {
    }
}

namespace Jalrerex.Commons.Util
{
    internal static class EspacioUtil
    {
    }
}
