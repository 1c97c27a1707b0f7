/*
 * Tests the two behaviours against the stubs' static game state. Each test builds a BEHAVIOUR node
 * holding one value, loads it into a factory, generates the behaviour and then accepts it or saves
 * it, and reads the resulting contracts, resources or disabled types.
 */
using System.Collections.Generic;
using Contracts;
using ContractConfigurator;
using Xunit;

namespace LorveTro
{
    public class BehaviourTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this constructor resets every static the
        /// behaviours touch before each one; the lists and dictionary are cleared in place because
        /// their fields are shared.
        /// </summary>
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
            // Each completion would pay 500 funds, 5 reputation and 3 science, so any reward left
            // behind shows up in the resource totals.
            Contract contract = new Contract { Title = title, FundsCompletion = 500, ReputationCompletion = 5, ScienceCompletion = 3 };
            ContractSystem.Instance.Contracts.Add(contract);
            return contract;
        }

        static ContractBehaviour Generate(BehaviourFactory factory, string key, string value)
        {
            ConfigNode node = new ConfigNode("BEHAVIOUR");
            node.AddValue(key, value);
            // Asserting here makes a missing or unparsable setting fail the test before Generate
            // runs.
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
            // Completing both "Orbit Mun" contracts would add 1000 funds, 10 reputation and 6
            // science, so these unchanged starting values show that the rewards were taken back.
            Assert.Equal(1000, Funding.Instance.Funds);
            Assert.Equal(10, Reputation.Instance.reputation);
            Assert.Equal(25, ResearchAndDevelopment.Instance.Science);
        }

        [Fact]
        public void DisableGroupDisablesTheGroupsTypesThatMatchACurrentContract()
        {
            ContractGroup group = new ContractGroup { name = "Mun" };
            ContractGroup otherGroup = new ContractGroup { name = "Minmus" };
            ContractGroup.AllGroups.AddRange(new[] { group, otherGroup });
            // "Land on Mun" is in the group but has no contract, and "Land on Minmus" has a
            // contract but is in the other group, so only "Orbit Mun" passes both checks.
            ContractType.AllContractTypes.AddRange(new[] { new ContractType { name = "Orbit Mun", group = group },
                new ContractType { name = "Land on Mun", group = group }, new ContractType { name = "Land on Minmus", group = otherGroup } });
            AddContract("Orbit Mun");
            AddContract("Land on Minmus");

            Generate(new HMDisableGroupFactory(), "contractGroup", "Mun").Accept();

            // Dictionary equality compares every key and value pair, so any extra disabled type
            // also fails the test.
            Assert.Equal(new Dictionary<string, ContractGroup> { { "Orbit Mun", group } }, ContractDisabler.DisabledContracts);
        }

        [Fact]
        public void EachBehaviourKeepsItsSettingThroughSaveAndLoad()
        {
            // A fresh behaviour instance is passed in, so the setting it saves again can only come
            // from the saved node.
            AssertReloadKeepsSetting(new HMCompleteContractFactory(), new HMCompleteContract(), "contractTypeName");
            AssertReloadKeepsSetting(new HMDisableGroupFactory(), new HMDisableGroup(), "contractGroup");
        }

        static void AssertReloadKeepsSetting(BehaviourFactory factory, ContractBehaviour reloaded, string key)
        {
            ConfigNode saved = new ConfigNode("BEHAVIOUR"), resaved = new ConfigNode("BEHAVIOUR");
            Generate(factory, key, "Mun").Save(saved);
            reloaded.Load(saved);
            // Saving a second time and reading the key checks that Load stored the value in the
            // instance, not just that the first node held it.
            reloaded.Save(resaved);
            Assert.Equal("Mun", resaved.GetValue(key));
        }

        [Fact]
        public void FactoryFailsToLoadWithoutItsSetting()
        {
            // The node is empty, so ConfigNodeUtil writes a missing-value error and each factory's
            // Load returns false.
            Assert.False(new HMCompleteContractFactory().Load(new ConfigNode("BEHAVIOUR")));
            Assert.False(new HMDisableGroupFactory().Load(new ConfigNode("BEHAVIOUR")));
        }
    }
}
