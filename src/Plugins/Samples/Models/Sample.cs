/*
 * Sample model that adds nothing to the SampleResponse it extends.
 */
using Shared.Core.Models;

namespace Plugins.Samples.Models
{
    public class Sample : SampleResponse
    {
    }
}
