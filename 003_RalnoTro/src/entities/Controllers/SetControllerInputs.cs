using System.Diagnostics.CodeAnalysis;
using Otter;



namespace RalnoTro.entities.Controllers
{
    /// <summary>
    /// Holds no state and takes no setup; constructing it has no effect.
    /// </summary>
    class SetControllerInputs
    {
        public SetControllerInputs()
        {
        }
    }
}
