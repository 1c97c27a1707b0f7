/*
 * Adds a Contract Configurator behaviour that, when its contract is accepted, calls Complete on
 * each contract in the contract system whose Title equals a configured string. It then undoes any
 * change in funds, reputation and science made during that pass. The factory reads
 * contractTypeName in Load and passes it to each behaviour it generates. The behaviour saves and
 * reloads the value under the same key, so it survives a game save.
 */
using Contracts;
using ContractConfigurator;

namespace LorveTro
{
    public class HMCompleteContractFactory : ContractConfigurator.BehaviourFactory
    {
        string contractTypeName = null;

        public override bool Load(ConfigNode configNode) // because contract Configurator has this as well
        {
            bool valid = base.Load(configNode);

            // The &= means a failure in either base.Load or this parse makes Load return false.
            // The setter lambda stores the parsed text in contractTypeName.
            valid &= ContractConfigurator.ConfigNodeUtil.ParseValue<string>(configNode, "contractTypeName", x => contractTypeName = x, this);

            return valid;
        }

        public override ContractBehaviour Generate(ConfiguredContract contract)
        {
            return (new HMCompleteContract(contractTypeName));
        }
    }
    public class HMCompleteContract : ContractConfigurator.ContractBehaviour // because contract Configurator has this as well 
    {
        string Contracttype = null;

        /// <summary>
        /// Leaves Contracttype null until OnLoad sets it.
        /// </summary>
        public HMCompleteContract()
        {
        }

        public HMCompleteContract(string contracttype)
        {
            Contracttype = contracttype;
        }

        protected override void OnAccepted()
        {
            base.OnAccepted();
            double currentFunds = Funding.Instance.Funds;
            float currentReputation = Reputation.Instance.reputation;
            float currentScience = ResearchAndDevelopment.Instance.Science;
            foreach(Contract contract in ContractSystem.Instance.Contracts)
            {
                if(contract.Title == Contracttype)
                {
                    contract.Complete();
                }
            }
            {
                double WrongFunds = Funding.Instance.Funds;
                float WrongReputation = Reputation.Instance.reputation;
                float WrongScience = ResearchAndDevelopment.Instance.Science;
                // Each amount is the change since the snapshot, negated. For example, funds of
                // 1000 before and 1500 after give AddFunds(-500), which brings funds back to 1000.
                Funding.Instance.AddFunds(-(WrongFunds - currentFunds), (TransactionReasons)524288);
                Reputation.Instance.AddReputation(-(WrongReputation - currentReputation), (TransactionReasons)524288);
                ResearchAndDevelopment.Instance.AddScience(-(WrongScience - currentScience), (TransactionReasons)524288);

            }
        }
        protected override void OnLoad(ConfigNode configNode)
        {
            Contracttype = ConfigNodeUtil.ParseValue<string>(configNode, "contractTypeName",false);
        }

        protected override void OnSave(ConfigNode configNode) // because contract Configurator has this as well
        {
            configNode.AddValue("contractTypeName", Contracttype);
        }
    }
}
