// A stand-in for PureComponents.Navigator (the Navigator control: groups of node trees), which is
// not served: WinForms, plain. The control draws nothing; it holds the groups, nodes and styles
// the callers set. Selecting a node (Node.Select, IsSelected) or a group (SelectedGroup) in code
// raises AfterNodeSelect / AfterGroupExpand, which the callers handle.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace PureComponents.Navigator
{
    public enum NavigatorTheme
    {
        Default, Office, VisualStudio
    }

    public enum GroupPanelFillStyle
    {
        Solid
    }

    public enum LineStyle
    {
        Dot
    }

    public class Navigator : Control
    {
        public delegate void AfterNodeSelectEventHandler(Node oNode);
        public delegate void AfterNodeExpandEventHandler(Node oNode);
        public delegate void AfterGroupExpandEventHandler(Group oGroup);

        public event AfterNodeSelectEventHandler AfterNodeSelect;
        public event AfterNodeExpandEventHandler AfterNodeExpand;
        public event AfterGroupExpandEventHandler AfterGroupExpand;

        Group selectedGroup;

        public Navigator()
        {
            Groups = new GroupCollection(this);
        }

        public GroupCollection Groups { get; }
        public ImageList GroupImageList { get; set; }
        public NavigatorStyle Style { get; set; } = new NavigatorStyle();
        public NavigatorTheme Theme { get; set; }
        public NavigatorTheme _Theme { get; set; }
        public Node SelectedNode { get; private set; }

        public Group SelectedGroup
        {
            get { return selectedGroup; }
            set
            {
                if (selectedGroup == value)
                    return;
                selectedGroup = value;
                if (value != null)
                    AfterGroupExpand?.Invoke(value);
            }
        }

        internal void SelectNode(Node node)
        {
            if (SelectedNode != null && SelectedNode != node)
                SelectedNode.isSelected = false;
            SelectedNode = node;
            AfterNodeSelect?.Invoke(node);
        }
    }

    public class GroupCollection : Collection<Group>
    {
        readonly Navigator navigator;

        internal GroupCollection(Navigator navigator)
        {
            this.navigator = navigator;
        }

        public void AddRange(Group[] groups)
        {
            foreach (var group in groups)
                Add(group);
        }

        protected override void InsertItem(int index, Group item)
        {
            item.Navigator = navigator;
            base.InsertItem(index, item);
        }
    }

    public class Group
    {
        public Group()
        {
            Nodes = new NodeCollection(this, null);
        }

        public NodeCollection Nodes { get; }
        public Navigator Navigator { get; set; }
        public ContextMenu ContextMenu { get; set; }
        public Image Image { get; set; }
        public ImageList NodeImageList { get; set; }
        public GroupPanel Panel { get; set; }
        public GroupCollection Collection => Navigator?.Groups;
        public string Text { get; set; }
        public string Tooltip { get; set; }

        public void FitPanel()
        {
        }

        public void Remove()
        {
            Navigator?.Groups.Remove(this);
        }
    }

    public class NodeCollection : Collection<Node>
    {
        readonly Group group;
        readonly Node parent;

        internal NodeCollection(Group group, Node parent)
        {
            this.group = group;
            this.parent = parent;
        }

        protected override void InsertItem(int index, Node item)
        {
            item.group = group ?? parent?.group;
            item.parent = this;
            base.InsertItem(index, item);
        }
    }

    public class Node : System.IDisposable
    {
        internal Group group;
        internal NodeCollection parent;
        internal bool isSelected;

        public Node()
        {
            Nodes = new NodeCollection(null, this);
        }

        public NodeCollection Nodes { get; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public int ImageIndex { get; set; }
        public int Index => parent?.IndexOf(this) ?? -1;

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (value && !isSelected)
                    Select();
                else
                    isSelected = value;
            }
        }

        public void Select()
        {
            isSelected = true;
            group?.Navigator?.SelectNode(this);
        }

        public void Dispose()
        {
        }
    }

    public class GroupPanel : Panel
    {
        public Color BackFadeColor { get; set; }
        public bool BorderLine { get; set; }
        public Color BorderLineColor { get; set; }
        public GroupPanelFillStyle FillStyle { get; set; }
    }

    public class NavigatorStyle
    {
        public GroupStyle DefaultGroupStyle { get; set; } = new GroupStyle();
        public object Parent { get; set; }
    }

    public class GroupStyle
    {
        public Color BackFadeColor { get; set; }
        public Font Font { get; set; }
        public Color HoverBackColor { get; set; }
        public Color HoverBackFadeColor { get; set; }
        public Color HoverForeColor { get; set; }
        public object Parent { get; set; }
        public Color SelectedBackColor { get; set; }
        public Color SelectedBackFadeColor { get; set; }
        public Color SelectedForeColor { get; set; }
        public TreeStyle TreeStyle { get; set; } = new TreeStyle();
    }

    public class TreeStyle
    {
        public Color LineColor { get; set; }
        public LineStyle LineStyle { get; set; }
        public NodeStyle NodeStyle { get; set; } = new NodeStyle();
        public object Parent { get; set; }
    }

    public class NodeStyle
    {
        public Font Font { get; set; }
    }
}
