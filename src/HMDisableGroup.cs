/*
 * Implements a Contract Configurator behaviour that, on acceptance, disables through
 * ContractDisabler the contract types of a named group whose names match the titles of contracts
 * currently in the contract system. Funds, reputation and science are captured first, and any
 * change made during this pass is reversed afterwards. The group name is supplied by the factory
 * and persisted under the contractGroup key.
 */
using System;
using Contracts;
using ContractConfigurator;

namespace LorveTro
{
    public class HMDisableGroup : ContractConfigurator.ContractBehaviour
    {
        String Contractgroup = null;

        public HMDisableGroup()
        {
        }

        public HMDisableGroup(string contractgroup)
        {
            Contractgroup = contractgroup;
        }

        protected override void OnAccepted()
        {
            base.OnAccepted();
            double currentFunds = Funding.Instance.Funds;
            float currentReputation = Reputation.Instance.reputation;
            float currentScience = ResearchAndDevelopment.Instance.Science;
            foreach (ContractGroup contractgroup in ContractGroup.AllGroups)
            {
                if (contractgroup.name == Contractgroup)
                {
                    foreach(Contract contract in ContractSystem.Instance.Contracts)
                    {
                        foreach(ContractType contractType in ContractType.AllContractTypes)
                        {
                            // A type is disabled only when its name equals some contract's title
                            // and it belongs to the matched group. If several contracts share a
                            // title, SetContractToDisabled runs once for each of them.
                            if(contractType.name == contract.Title && contractgroup.BelongsToGroup(contractType))
                            {
                                ContractDisabler.SetContractToDisabled(contractType.name, contractgroup);
                            }
                        }
                    }
                    
                }
            }
            {
                double WrongFunds = Funding.Instance.Funds;
                float WrongReputation = Reputation.Instance.reputation;
                float WrongScience = ResearchAndDevelopment.Instance.Science;
                // Adding the negated difference returns each total to its value before the loops,
                // whatever amount the disabling changed it by.
                Funding.Instance.AddFunds(-(WrongFunds - currentFunds), (TransactionReasons)524288);
                Reputation.Instance.AddReputation(-(WrongReputation - currentReputation), (TransactionReasons)524288);
                ResearchAndDevelopment.Instance.AddScience(-(WrongScience - currentScience), (TransactionReasons)524288);

            }
        }
        protected override void OnLoad(ConfigNode configNode)
        {
            Contractgroup = ConfigNodeUtil.ParseValue<string>(configNode, "contractGroup", false);
        }

        protected override void OnSave(ConfigNode configNode) // because contract Configurator has this as well
        {
            configNode.AddValue("contractGroup", Contractgroup);
        }
    }
}
