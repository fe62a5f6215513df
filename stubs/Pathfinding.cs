// Stand-in for the A* Pathfinding asset (not here): the scripts import its namespaces and call nothing in them.
namespace Pathfinding.Ionic.Zip { }
