/*
 * Reads the contractGroup value from the behaviour's config node and gives it to each
 * HMDisableGroup it generates.
 */
using ContractConfigurator;

namespace LorveTro
{
    public class HMDisableGroupFactory : ContractConfigurator.BehaviourFactory
    {
        string groupName = null;

        public override bool Load(ConfigNode configNode)
        {
            bool valid = base.Load(configNode);

            // A failed parse makes Load return false even if base.Load succeeded.
            valid &= ContractConfigurator.ConfigNodeUtil.ParseValue<string>(configNode, "contractGroup", x => groupName = x, this);

            return valid;
        }

        public override ContractBehaviour Generate(ConfiguredContract contract)
        {
            return (new HMDisableGroup(groupName));
        }
    }
}
