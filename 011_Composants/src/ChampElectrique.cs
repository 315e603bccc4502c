namespace Composants
{
}
