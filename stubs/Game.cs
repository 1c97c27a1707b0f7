// Stand-in for the game's (Kerbal Space Program) classes that src/ and example/ call; not the game.
using System.Collections.Generic;

/// <summary>
/// Imitates the game's classes as public fields and static Instance objects, which callers replace
/// or set directly to reset state; each Add method only adds its value to a field and ignores the
/// reason.
/// </summary>
public class ConfigNode
{
    public string name;
    Dictionary<string, string> values = new Dictionary<string, string>();

    public ConfigNode(string name) => this.name = name;
    public void AddValue(string key, string value) => values.TryAdd(key, value);
    public string GetValue(string key) => values.TryGetValue(key, out string value) ? value : null;
}

public enum TransactionReasons
{
    ContractReward
}

public class Funding
{
    public static Funding Instance = new Funding();
    public double Funds;
    public void AddFunds(double value, TransactionReasons reason) => Funds += value;
}

public class Reputation
{
    public static Reputation Instance = new Reputation();
    public float reputation;
    public void AddReputation(float value, TransactionReasons reason) => reputation += value;
}

public class ResearchAndDevelopment
{
    public static ResearchAndDevelopment Instance = new ResearchAndDevelopment();
    public float Science;
    public void AddScience(float value, TransactionReasons reason) => Science += value;
}

namespace Contracts
{
    public class Contract
    {
        public enum State { Active, Completed }

        public string Title;
        public State ContractState = State.Active;
        public double FundsCompletion;
        public float ReputationCompletion;
        public float ScienceCompletion;

        // Pays the completion rewards as the game does; the contract stays in ContractSystem's list.
        public void Complete()
        {
            ContractState = State.Completed;
            Funding.Instance.AddFunds(FundsCompletion, TransactionReasons.ContractReward);
            Reputation.Instance.AddReputation(ReputationCompletion, TransactionReasons.ContractReward);
            ResearchAndDevelopment.Instance.AddScience(ScienceCompletion, TransactionReasons.ContractReward);
        }
    }

    public class ContractSystem
    {
        public static ContractSystem Instance = new ContractSystem();
        public List<Contract> Contracts = new List<Contract>();
    }
}
