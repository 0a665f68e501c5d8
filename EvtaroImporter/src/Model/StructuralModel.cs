/*
 * Validates a structural model's entity lists at construction and then exposes them read-only. The
 * constructor first collects each kind's ids through UniqueIds, which rejects duplicates. It then
 * checks every cross-reference from members, supports, loads, combination terms and rigid links
 * against those id sets using Require. Any failure throws ArgumentException naming the offending
 * entity, so an instance exists only when all checks have passed.
 */
namespace EvtaroImporter.Model;

using System;
using System.Collections.Generic;
using System.Linq;

public sealed partial class StructuralModel
{
    public IReadOnlyList<Node> Nodes { get; }
    public IReadOnlyList<Section> Sections { get; }
    public IReadOnlyList<Material> Materials { get; }
    public IReadOnlyList<Member> Members { get; }
    public IReadOnlyList<Support> Supports { get; }
    public IReadOnlyList<Loadcase> Loadcases { get; }
    public IReadOnlyList<Load> Loads { get; }
    public IReadOnlyList<Combination> Combinations { get; }
    public IReadOnlyList<RigidLink> RigidLinks { get; }

    public StructuralModel(
        IReadOnlyList<Node> nodes,
        IReadOnlyList<Section> sections,
        IReadOnlyList<Material> materials,
        IReadOnlyList<Member> members,
        IReadOnlyList<Support> supports,
        IReadOnlyList<Loadcase> loadcases,
        IReadOnlyList<Load> loads,
        IReadOnlyList<Combination> combinations,
        IReadOnlyList<RigidLink>? rigidLinks = null)
    {
        // A null rigidLinks argument becomes an empty array, so the duplicate check, the link loop
        // and the RigidLinks property never see null.
        rigidLinks ??= Array.Empty<RigidLink>();
        HashSet<string> nodeIds = UniqueIds(nodes, static n => n.Id, "Node");
        HashSet<string> sectionIds = UniqueIds(sections, static s => s.Id, "Section");
        HashSet<string> materialIds = UniqueIds(materials, static m => m.Id, "Material");
        HashSet<string> memberIds = UniqueIds(members, static m => m.Id, "Member");
        // Nothing references supports, loads, combinations or rigid links by id, so their sets are
        // only checked for duplicates and then discarded.
        _ = UniqueIds(supports, static s => s.Id, "Support");
        HashSet<string> loadcaseIds = UniqueIds(loadcases, static l => l.Id, "Loadcase");
        _ = UniqueIds(loads, static l => l.Id, "Load");
        _ = UniqueIds(combinations, static c => c.Id, "Combination");
        _ = UniqueIds(rigidLinks, static r => r.Id, "RigidLink");

        // All id sets are built before any reference is checked, so a reference resolves no matter
        // where its target sits in its list.
        foreach (Member member in members)
        {
            Require(nodeIds.Contains(member.StartNodeId), $"Member '{member.Id}' references unknown StartNodeId '{member.StartNodeId}'");
            Require(nodeIds.Contains(member.EndNodeId), $"Member '{member.Id}' references unknown EndNodeId '{member.EndNodeId}'");
            Require(sectionIds.Contains(member.SectionId), $"Member '{member.Id}' references unknown SectionId '{member.SectionId}'");
            Require(materialIds.Contains(member.MaterialId), $"Member '{member.Id}' references unknown MaterialId '{member.MaterialId}'");
        }

        foreach (Support support in supports)
        {
            Require(nodeIds.Contains(support.NodeId), $"Support '{support.Id}' references unknown NodeId '{support.NodeId}'");
        }

        foreach (Load load in loads)
        {
            Require(loadcaseIds.Contains(load.LoadcaseId), $"Load '{load.Id}' references unknown LoadcaseId '{load.LoadcaseId}'");
            // Load subtypes other than these three get only the loadcase check above.
            switch (load)
            {
                case MemberDistributedLoad mload:
                    Require(memberIds.Contains(mload.MemberId), $"MemberDistributedLoad '{mload.Id}' references unknown MemberId '{mload.MemberId}'");
                    break;
                case MemberPointLoad pload:
                    Require(memberIds.Contains(pload.MemberId), $"MemberPointLoad '{pload.Id}' references unknown MemberId '{pload.MemberId}'");
                    break;
                case NodePointLoad nload:
                    Require(nodeIds.Contains(nload.NodeId), $"NodePointLoad '{nload.Id}' references unknown NodeId '{nload.NodeId}'");
                    break;
                default:
                    break;
            }
        }

        foreach (Combination combination in combinations)
        {
            // A combination with no terms passes, and each term's loadcase must exist.
            foreach (CombinationTerm term in combination.Terms)
            {
                Require(loadcaseIds.Contains(term.LoadcaseId), $"Combination '{combination.Id}' has term referencing unknown LoadcaseId '{term.LoadcaseId}'");
            }
        }

        foreach (RigidLink rigidLink in rigidLinks)
        {
            Require(nodeIds.Contains(rigidLink.StartNodeId), $"RigidLink '{rigidLink.Id}' references unknown StartNodeId '{rigidLink.StartNodeId}'");
            Require(nodeIds.Contains(rigidLink.EndNodeId), $"RigidLink '{rigidLink.Id}' references unknown EndNodeId '{rigidLink.EndNodeId}'");
        }

        // Properties are set only after every check has passed, and the passed lists are stored as
        // given.
        Nodes = nodes;
        Sections = sections;
        Materials = materials;
        Members = members;
        Supports = supports;
        Loadcases = loadcases;
        Loads = loads;
        Combinations = combinations;
        RigidLinks = rigidLinks;
    }

    /// <summary>
    /// Returns the ids as an ordinal, case-sensitive set and throws on the first repeat; for
    /// example, the ids 'N1', 'n1', 'N1' pass the first two and fail on the third with "Duplicate
    /// Node id: 'N1'".
    /// </summary>
    private static HashSet<string> UniqueIds<T>(IEnumerable<T> items, Func<T, string> idOf, string entityName)
    {
        var ids = new HashSet<string>(StringComparer.Ordinal);
        foreach (T item in items)
        {
            string id = idOf(item);
            if (!ids.Add(id))
            {
                throw new ArgumentException($"Duplicate {entityName} id: '{id}'");
            }
        }
        return ids;
    }

    /// <summary>
    /// Throws ArgumentException with the message when the condition is false, which keeps each
    /// check in the constructor to one line.
    /// </summary>
    private static void Require(bool condition, string message)
    {
        if (!condition)
        {
            throw new ArgumentException(message);
        }
    }
}
