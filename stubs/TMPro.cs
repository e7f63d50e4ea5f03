// Stands in for Unity's TextMeshPro: two scripts name the namespace and use nothing in it.
namespace TMPro
{
}
