using System.Collections.Generic;
using Contracts;
using ContractConfigurator;
using Xunit;

namespace LorveTro
{
    public class BehaviourTests
    {
        // xunit makes a new instance for each test, so each starts from a fresh career.
        public BehaviourTests()
        {
            Funding.Instance = new Funding { Funds = 1000 };
            Reputation.Instance = new Reputation { reputation = 10 };
            ResearchAndDevelopment.Instance = new ResearchAndDevelopment { Science = 25 };
            ContractSystem.Instance = new ContractSystem();
            ContractGroup.AllGroups.Clear();
            ContractType.AllContractTypes.Clear();
            ContractDisabler.DisabledContracts.Clear();
        }

        static Contract AddContract(string title)
        {
            Contract contract = new Contract { Title = title, FundsCompletion = 500, ReputationCompletion = 5, ScienceCompletion = 3 };
            ContractSystem.Instance.Contracts.Add(contract);
            return contract;
        }

        static ContractBehaviour Generate(BehaviourFactory factory, string key, string value)
        {
            ConfigNode node = new ConfigNode("BEHAVIOUR");
            node.AddValue(key, value);
            Assert.True(factory.Load(node));
            return factory.Generate(new ConfiguredContract());
        }

        [Fact]
        public void CompleteContractCompletesEveryContractWithTheTitleAndCancelsTheRewards()
        {
            Contract first = AddContract("Orbit Mun");
            Contract second = AddContract("Orbit Mun");
            Contract other = AddContract("Land on Minmus");

            Generate(new HMCompleteContractFactory(), "contractTypeName", "Orbit Mun").Accept();

            Assert.Equal(Contract.State.Completed, first.ContractState);
            Assert.Equal(Contract.State.Completed, second.ContractState);
            Assert.Equal(Contract.State.Active, other.ContractState);
            Assert.Equal(1000, Funding.Instance.Funds);
            Assert.Equal(10, Reputation.Instance.reputation);
            Assert.Equal(25, ResearchAndDevelopment.Instance.Science);
        }

        [Fact]
        public void DisableGroupDisablesTheGroupsTypesThatMatchACurrentContract()
        {
            ContractGroup group = new ContractGroup("Mun");
            ContractGroup otherGroup = new ContractGroup("Minmus");
            ContractGroup.AllGroups.AddRange(new[] { group, otherGroup });
            ContractType.AllContractTypes.AddRange(new[] {
                new ContractType("Orbit Mun", group), new ContractType("Land on Mun", group), new ContractType("Land on Minmus", otherGroup) });
            AddContract("Orbit Mun");
            AddContract("Land on Minmus");

            Generate(new HMDisableGroupFactory(), "contractGroup", "Mun").Accept();

            Assert.Equal(new Dictionary<string, ContractGroup> { { "Orbit Mun", group } }, ContractDisabler.DisabledContracts);
        }

        [Theory]
        [InlineData(typeof(HMCompleteContractFactory), typeof(HMCompleteContract), "contractTypeName")]
        [InlineData(typeof(HMDisableGroupFactory), typeof(HMDisableGroup), "contractGroup")]
        public void BehaviourKeepsItsSettingThroughSaveAndLoad(System.Type factoryType, System.Type behaviourType, string key)
        {
            ConfigNode saved = new ConfigNode("BEHAVIOUR");
            Generate((BehaviourFactory)System.Activator.CreateInstance(factoryType), key, "Mun").Save(saved);

            ContractBehaviour reloaded = (ContractBehaviour)System.Activator.CreateInstance(behaviourType);
            reloaded.Load(saved);
            ConfigNode resaved = new ConfigNode("BEHAVIOUR");
            reloaded.Save(resaved);

            Assert.Equal("Mun", resaved.GetValue(key));
        }

        [Theory]
        [InlineData(typeof(HMCompleteContractFactory))]
        [InlineData(typeof(HMDisableGroupFactory))]
        public void FactoryFailsToLoadWithoutItsSetting(System.Type factoryType)
        {
            BehaviourFactory factory = (BehaviourFactory)System.Activator.CreateInstance(factoryType);

            Assert.False(factory.Load(new ConfigNode("BEHAVIOUR")));
        }
    }
}
