/*
 * Lower and upper limits both reach RecCommonLimitDef's static conversions through their own
 * names, adding nothing.
 */
namespace IXDAZO.Helper
{
    class RecLLimitDef : RecCommonLimitDef
    {}

    class RecULimitDef : RecCommonLimitDef
    {}
}
