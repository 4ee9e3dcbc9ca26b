// Stand-in for FullSerializer (a JSON library): only its namespace, which AditiveScene names in a using.
namespace FullSerializer { internal class NamespaceOnly { } }
