// Stands in for XACML.NET (Lagash.Xacml.Core.Policy), which no registry serves.
namespace Lagash.Xacml.Core.Policy
{
    public class TargetElement
    {
    }

    public class PolicySetIdReferenceElement
    {
    }

    public class PolicyIdReferenceElement
    {
    }

    public class PolicyElement
    {
    }

    public class PolicySetElement
    {
    }
}
