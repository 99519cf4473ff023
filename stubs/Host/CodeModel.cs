// Stand-in for Visual Studio's C# code model (FileCodeModel and its code elements), made from the
// file with Roslyn: the syntax gives the elements, their kinds, names and places in the file; the
// semantic model gives their access, their types, and which bases are classes or interfaces.
namespace VisualStudioHost
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using EnvDTE;
    using EnvDTE80;
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.CodeAnalysis.CSharp.Syntax;

    /// <summary>
    /// Element answers only the members listed; other CodeElement members, such as FullName or
    /// Children, throw in this stub, unlike Visual Studio, where they can be read.
    /// </summary>
    internal static class CodeModel
    {
        private static readonly MetadataReference[] Framework =
            new[] { typeof(object), typeof(Uri), typeof(Enumerable), typeof(System.Windows.Forms.Form) }
                .Select(type => MetadataReference.CreateFromFile(type.Assembly.Location)).ToArray();

        private static readonly Dictionary<SyntaxKind, (vsCMElement Kind, Type Type)> Kinds =
            new Dictionary<SyntaxKind, (vsCMElement, Type)>
            {
                [SyntaxKind.NamespaceDeclaration] = (vsCMElement.vsCMElementNamespace, typeof(CodeNamespace)),
                [SyntaxKind.FileScopedNamespaceDeclaration] = (vsCMElement.vsCMElementNamespace, typeof(CodeNamespace)),
                [SyntaxKind.ClassDeclaration] = (vsCMElement.vsCMElementClass, typeof(CodeClass)),
                [SyntaxKind.RecordDeclaration] = (vsCMElement.vsCMElementClass, typeof(CodeClass)),
                [SyntaxKind.StructDeclaration] = (vsCMElement.vsCMElementStruct, typeof(CodeStruct)),
                [SyntaxKind.RecordStructDeclaration] = (vsCMElement.vsCMElementStruct, typeof(CodeStruct)),
                [SyntaxKind.InterfaceDeclaration] = (vsCMElement.vsCMElementInterface, typeof(CodeInterface)),
                [SyntaxKind.EnumDeclaration] = (vsCMElement.vsCMElementEnum, typeof(CodeEnum)),
                [SyntaxKind.EnumMemberDeclaration] = (vsCMElement.vsCMElementVariable, typeof(CodeVariable)),
                [SyntaxKind.FieldDeclaration] = (vsCMElement.vsCMElementVariable, typeof(CodeVariable)),
                [SyntaxKind.EventFieldDeclaration] = (vsCMElement.vsCMElementEvent, typeof(CodeEvent)),
                [SyntaxKind.EventDeclaration] = (vsCMElement.vsCMElementEvent, typeof(CodeEvent)),
                [SyntaxKind.MethodDeclaration] = (vsCMElement.vsCMElementFunction, typeof(CodeFunction)),
                [SyntaxKind.ConstructorDeclaration] = (vsCMElement.vsCMElementFunction, typeof(CodeFunction)),
                [SyntaxKind.DestructorDeclaration] = (vsCMElement.vsCMElementFunction, typeof(CodeFunction)),
                [SyntaxKind.OperatorDeclaration] = (vsCMElement.vsCMElementFunction, typeof(CodeFunction)),
                [SyntaxKind.ConversionOperatorDeclaration] = (vsCMElement.vsCMElementFunction, typeof(CodeFunction)),
                [SyntaxKind.PropertyDeclaration] = (vsCMElement.vsCMElementProperty, typeof(CodeProperty)),
                [SyntaxKind.IndexerDeclaration] = (vsCMElement.vsCMElementProperty, typeof(CodeProperty)),
                [SyntaxKind.DelegateDeclaration] = (vsCMElement.vsCMElementDelegate, typeof(CodeDelegate)),
                [SyntaxKind.Parameter] = (vsCMElement.vsCMElementParameter, typeof(CodeParameter)),
            };

        public static FileCodeModel Read(string text)
        {
            SyntaxTree tree = CSharpSyntaxTree.ParseText(text);
            SemanticModel model = CSharpCompilation.Create("File", new[] { tree }, Framework).GetSemanticModel(tree);
            CodeElements elements = Members(tree.GetRoot(), model);
            return HostObject.Make<FileCodeModel>((member, args) =>
                member == "get_CodeElements" ? elements : throw HostObject.Unanswered(member));
        }

        private static CodeElements Collection(IEnumerable<object> items)
        {
            List<object> list = items.ToList();
            // Item takes only a 1-based integer index in this stub, unlike Visual Studio's
            // CodeElements, which also takes an element's name; enumerating the collection throws
            // here, as GetEnumerator is not answered.
            return HostObject.Make<CodeElements>((member, args) => member switch
            {
                "get_Count" => list.Count,
                "Item" => list[(int)args[0] - 1],
                _ => throw HostObject.Unanswered(member),
            });
        }

        /// <summary>
        /// The members declared in a file, namespace, type or enum, in source order; a field or an
        /// event field gives one element for each name it declares.
        /// </summary>
        private static CodeElements Members(SyntaxNode container, SemanticModel model)
            => Collection(container.ChildNodes().OfType<MemberDeclarationSyntax>()
                .Where(member => Kinds.ContainsKey(member.Kind()))
                .SelectMany(member => member is BaseFieldDeclarationSyntax field
                    ? field.Declaration.Variables.Select(variable => Element(member, variable, model))
                    : new[] { Element(member, member, model) }));

        /// <summary>
        /// The element that <paramref name="declarator"/> declares; <paramref name="declaration"/>
        /// is the whole declaration, with its attributes, that gives its place in the file.
        /// </summary>
        private static CodeElement Element(SyntaxNode declaration, SyntaxNode declarator, SemanticModel model)
        {
            (vsCMElement kind, Type type) = Kinds[declaration.Kind()];
            ISymbol symbol = model.GetDeclaredSymbol(declarator);
            return HostObject.Make<CodeElement>((member, args) => member switch
            {
                "get_Kind" => kind,
                "get_Name" => Name(declarator, symbol),
                "get_Language" => CodeModelLanguageConstants.vsCMLanguageCSharp,
                "get_EndPoint" => Point(declaration, declaration.Span.End),
                // The header is the declaration's own text, after its attributes.
                "GetStartPoint" => Point(declaration, (vsCMPart)args[0] == vsCMPart.vsCMPartHeader
                    ? declaration.ChildNodesAndTokens().First(child => !child.IsKind(SyntaxKind.AttributeList)).SpanStart
                    : declaration.SpanStart),
                "get_Access" => Access(symbol.DeclaredAccessibility),
                "get_Members" => Members(declaration, model),
                "get_Bases" => Names(((INamedTypeSymbol)symbol).TypeKind == TypeKind.Interface
                    ? ((INamedTypeSymbol)symbol).Interfaces : new[] { ((INamedTypeSymbol)symbol).BaseType }),
                "get_ImplementedInterfaces" => Names(((INamedTypeSymbol)symbol).Interfaces),
                "get_Type" => TypeRef(symbol),
                "get_Parameters" => Collection(((BaseMethodDeclarationSyntax)declaration).ParameterList.Parameters
                    .Select(parameter => Element(parameter, parameter, model))),
                "get_Getter" => Accessor(((IPropertySymbol)symbol).GetMethod),
                "get_Setter" => Accessor(((IPropertySymbol)symbol).SetMethod),
                _ => throw HostObject.Unanswered(member),
            }, typeof(CodeElement), type);
        }

        private static string Name(SyntaxNode declarator, ISymbol symbol)
        {
            if (declarator is BaseNamespaceDeclarationSyntax space) return space.Name.ToString();
            SyntaxToken identifier = declarator.ChildTokens().FirstOrDefault(token => token.IsKind(SyntaxKind.IdentifierToken));
            // A name that the parser found missing cannot be read, as in Visual Studio's code model.
            if (identifier.IsMissing) throw new COMException("The element's name is missing.");
            return identifier.IsKind(SyntaxKind.IdentifierToken) ? identifier.ValueText : symbol.Name;
        }

        private static TextPoint Point(SyntaxNode node, int position)
        {
            var place = node.SyntaxTree.GetLineSpan(new Microsoft.CodeAnalysis.Text.TextSpan(position, 0)).StartLinePosition;
            return HostObject.Make<TextPoint>((member, args) => member switch
            {
                "get_Line" => place.Line + 1,
                "get_LineCharOffset" => place.Character + 1,
                _ => throw HostObject.Unanswered(member),
            });
        }

        private static vsCMAccess Access(Accessibility accessibility) => accessibility switch
        {
            Accessibility.Public => vsCMAccess.vsCMAccessPublic,
            Accessibility.Internal => vsCMAccess.vsCMAccessProject,
            Accessibility.Protected => vsCMAccess.vsCMAccessProtected,
            Accessibility.ProtectedOrInternal => vsCMAccess.vsCMAccessProjectOrProtected,
            Accessibility.ProtectedAndInternal => vsCMAccess.vsCMAccessAssemblyOrFamily,
            _ => vsCMAccess.vsCMAccessPrivate,
        };

        /// <summary>
        /// Base and interface elements carry only a name here, unlike Visual Studio, whose
        /// CodeElement also gives Kind, FullName and more; those throw in this stub.
        /// </summary>
        private static CodeElements Names(IEnumerable<INamedTypeSymbol> types)
            => Collection(types.Where(type => type != null).Select(type => HostObject.Make<CodeElement>((member, args) =>
                member == "get_Name" ? type.Name : throw HostObject.Unanswered(member))));

        private static CodeTypeRef TypeRef(ISymbol symbol)
        {
            ITypeSymbol type = symbol switch
            {
                IFieldSymbol field => field.Type,
                IPropertySymbol property => property.Type,
                IMethodSymbol method => method.ReturnType,
                IParameterSymbol parameter => parameter.Type,
                _ => throw HostObject.Unanswered("get_Type"),
            };
            // Only AsString is answered; other CodeTypeRef members, such as TypeKind, throw in
            // this stub, unlike Visual Studio.
            return HostObject.Make<CodeTypeRef>((member, args) =>
                member == "get_AsString" ? type.ToDisplayString() : throw HostObject.Unanswered(member));
        }

        /// <summary>
        /// An accessor answers no member in this stub, unlike Visual Studio's CodeFunction; only
        /// whether the getter or setter is null can be read from it.
        /// </summary>
        private static CodeFunction Accessor(IMethodSymbol accessor)
            => accessor == null ? null : HostObject.Make<CodeFunction>((member, args) => throw HostObject.Unanswered(member));
    }
}
