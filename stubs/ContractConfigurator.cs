// Small replacement for the Contract Configurator members that src/ and example/ call, written from those callers.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ContractConfigurator
{
    public abstract class BehaviourFactory
    {
        public virtual bool Load(ConfigNode configNode) => true;
        public abstract ContractBehaviour Generate(ConfiguredContract contract);
    }

    // The host calls the public methods; behaviours override the protected ones.
    public class ContractBehaviour
    {
        public void Accept() => OnAccepted();
        public void Load(ConfigNode configNode) => OnLoad(configNode);
        public void Save(ConfigNode configNode) => OnSave(configNode);
        protected virtual void OnAccepted() { }
        protected virtual void OnLoad(ConfigNode configNode) { }
        protected virtual void OnSave(ConfigNode configNode) { }
    }

    public class ConfiguredContract : Contracts.Contract
    {
    }

    public static class ConfigNodeUtil
    {
        // A required value: handed to setter when present; when absent an error is written and false returned.
        public static bool ParseValue<T>(ConfigNode configNode, string key, Action<T> setter, BehaviourFactory obj)
        {
            if (configNode.GetValue(key) == null)
            {
                Console.Error.WriteLine(obj.GetType().Name + ": required value '" + key + "' is missing");
                return false;
            }
            setter(ParseValue<T>(configNode, key, false));
            return true;
        }

        public static T ParseValue<T>(ConfigNode configNode, string key, bool allowExpression)
        {
            return (T)Convert.ChangeType(configNode.GetValue(key), typeof(T), CultureInfo.InvariantCulture);
        }
    }

    public class ContractGroup
    {
        public static List<ContractGroup> AllGroups = new List<ContractGroup>();
        public string name;
        public bool BelongsToGroup(ContractType contractType) => contractType.group == this;
    }

    public class ContractType
    {
        public static List<ContractType> AllContractTypes = new List<ContractType>();
        public string name;
        public ContractGroup group;
    }

    public static class ContractDisabler
    {
        // Each disabled contract type's name, with the group that disabled it.
        public static Dictionary<string, ContractGroup> DisabledContracts = new Dictionary<string, ContractGroup>();
        public static void SetContractToDisabled(string contractType, ContractGroup group) => DisabledContracts[contractType] = group;
    }
}
