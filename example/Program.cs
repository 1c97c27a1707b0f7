// The start: plays the host's part (the game with Contract Configurator) on the stand-ins of stubs/, building,
// saving, reloading and accepting both behaviours through their real factories.
using System;
using Contracts;
using ContractConfigurator;

Funding.Instance.Funds = 10000;
Reputation.Instance.reputation = 50;
ResearchAndDevelopment.Instance.Science = 20;
foreach (string title in new[] { "Orbit Mun", "Orbit Mun", "Land on Minmus" })
{
    ContractSystem.Instance.Contracts.Add(new Contract { Title = title, FundsCompletion = 4000, ReputationCompletion = 10, ScienceCompletion = 5 });
}
ContractGroup group = new ContractGroup { name = "Minmus" };
ContractGroup.AllGroups.Add(group);
ContractType.AllContractTypes.Add(new ContractType { name = "Land on Minmus", group = group });
ContractType.AllContractTypes.Add(new ContractType { name = "Flag on Minmus", group = group });
PrintResources("Before");

Run("HMCompleteContract", "contractTypeName", "Orbit Mun");
Run("HMDisableGroup", "contractGroup", "Minmus");

foreach (Contract contract in ContractSystem.Instance.Contracts)
{
    Console.WriteLine("Contract '" + contract.Title + "': " + contract.ContractState);
}
foreach (string contractType in ContractDisabler.DisabledContracts.Keys)
{
    Console.WriteLine("Disabled contract type '" + contractType + "'");
}
PrintResources("After");

void PrintResources(string when)
{
    Console.WriteLine(when + ": funds " + Funding.Instance.Funds + ", reputation " + Reputation.Instance.reputation + ", science " + ResearchAndDevelopment.Instance.Science);
}

// Contract Configurator's factory for a BEHAVIOUR of type X is the class XFactory.
void Run(string type, string key, string value)
{
    ConfigNode node = new ConfigNode("BEHAVIOUR");
    node.AddValue("type", type);
    node.AddValue(key, value);
    BehaviourFactory factory = (BehaviourFactory)Activator.CreateInstance(Type.GetType("LorveTro." + node.GetValue("type") + "Factory, LorveTro"));
    if (factory.Load(node))
    {
        // A saved game keeps the behaviour's node and reloads it into a new instance.
        ConfigNode saved = new ConfigNode("BEHAVIOUR");
        factory.Generate(new ConfiguredContract()).Save(saved);
        ContractBehaviour reloaded = (ContractBehaviour)Activator.CreateInstance(Type.GetType("LorveTro." + type + ", LorveTro"));
        reloaded.Load(saved);
        reloaded.Accept();
    }
}
