/*
 * Empty base type for element models such as AppStatistics.
 */
namespace Garlalor
{
    public class ElementModel
    {
    }
}
