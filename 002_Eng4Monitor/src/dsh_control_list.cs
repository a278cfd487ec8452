/*
 * Three helpers for arranging controls on a form. dsh_control_info takes a snapshot of one
 * control's position, size, colors and visibility and can apply it again. class_dgv_control keeps
 * fixed-size parallel arrays of grids, labels, heights, tops and active flags, indexed by slot.
 * class_control_order keeps an ordered list of slot indexes in which each index appears at most
 * once. Setters in the slot classes ignore an index of max_tab or more, and getters return false
 * or 0 for such an index.
 */
using System.Windows.Forms;
using System.Drawing;
using ZalvaLin;

namespace PrinoRix
{
  class dsh_control_info
  {
    public int left = 0;
    public int top = 0;
    public int width = 0;
    public int height = 0;
    public Color bg_color = Color.LightGray;
    public Color fw_color = Color.Black;
    public bool visible = false;
    //------
    public dsh_control_info()
    {

    }
    /// <summary>
    /// f is stored as the visibility flag; the colors keep their defaults.
    /// </summary>
    public dsh_control_info(int left, int top, int width, int height, bool f)
    {
      this.left = left;
      this.top = top;
      this.width = width;
      this.height = height;
      this.visible = f;
    }
    //*---
    public void restore(Control ct)
    {
      ct.Left = left;
      ct.Top = top;
      ct.Width = width;
      ct.Height = height;
      ct.BackColor = bg_color;
      ct.ForeColor = fw_color;
      ct.Visible = visible;
    }
    //*-------
    public void save(Control ct)
    {
      left = ct.Left;
      top = ct.Top;
      width = ct.Width;
      height = ct.Height;
      bg_color = ct.BackColor;
      fw_color = ct.ForeColor;
      visible = ct.Visible;
    }
    //---------
    public void reset()
    {
      left = 0;
      top = 0;
      width = 0;
      height = 0;
      this.visible = false;
    }

  }
  class class_dgv_control
  {
    public bool[] active_flag;
    public int[] height_tab;
    public int[] top_tab;
    public DataGridView[] dgv;
    public Label[] lab;
    public int max_tab = 0;
    /// <summary>
    /// All five arrays have length max, and max is fixed for the life of the instance.
    /// </summary>
    public class_dgv_control(int max)
    {
      this.max_tab = max;
      active_flag = new bool[max];
      height_tab = new int[max];
      top_tab = new int[max];
      dgv = new DataGridView[max];
      lab = new Label[max];
    }
    /// <summary>
    /// Only the flags, heights and tops are reset; the registered grids, labels and their
    /// visibility are left as they are.
    /// </summary>
    public void clear()
    {
      for (int i = 0; i < max_tab; i++)
      {
        this.active_flag[i] = false;
        this.height_tab[i] = 0;
        this.top_tab[i] = 0;
      }
    }
    /// <summary>
    /// Registers the grid and optional label for slot x and hides both; the slot's height stays as
    /// it was.
    /// </summary>
    public void set_dgv(int x, DataGridView dgvx, Label labx)
    {
      if (x < max_tab)
      {
        this.dgv[x] = dgvx;
        this.lab[x] = labx;

        dgvx.Visible = false;
        if (labx != null) { labx.Visible = false; }
      }
    }
    //*---
    public void reset_all()
    {
      for (int i = 0; i < max_tab; i++)
      {
        this.height_tab[i] = 0;
        this.top_tab[i] = 0;
        dgv[i].Visible = false;
        dgv[i].Height = 0;
        if (lab[i] != null)
        {
          lab[i].Visible = false;
        }
      }
    }
    public void reset_dgv(int x)
    {
      if (x < this.max_tab)
      {
        this.active_flag[x] = false;
        this.height_tab[x] = 0;
        this.top_tab[x] = 0;
        dgv[x].Visible = false;
        dgv[x].Height = 0;
        if (lab[x] != null)
        {
          lab[x].Visible = false;
        }
      }
    }
    //---------
    public void set_visible()
    {
      for (int i = 0; i < max_tab; i++)
      {
        if (height_tab[i] != 0)
        {
          dgv[i].Visible = true;
          if (lab[i] != null)
          {
            this.lab[i].Visible = true;
          }
        }
      }
    }
    public void set_active_flag(int x, bool f)
    {
      if (x < max_tab)
      {
        this.active_flag[x] = f;
      }
    }
    public void set_height(int x, int h)
    {
      if (x < max_tab)
      {
        this.height_tab[x] = h;
      }
    }
    public void set_top(int x, int t)
    {
      if (x < max_tab)
      {
        this.top_tab[x] = t;
      }
    }
    //*---
    public bool get_active_flag(int x)
    {
      if (x >= max_tab) return (false);
      return (this.active_flag[x]);
    }
    public int get_height(int x)
    {
      if (x < max_tab)  return (this.height_tab[x]); else return (0);
    }
    public int get_top(int x)
    {
      if (x < max_tab) return (this.top_tab[x]); else return (0);
    }

  }
  //*----------
  class class_control_order
  {
    public int[] order_tab;
    public int next_order=0;
    public int max_tab=0;

    public class_control_order(int max)
    {
      this.max_tab = max;
      this.order_tab = new int[max];
    }
    public void clear()
    {
      for (int i = 0; i < max_tab; i++)
      {
        this.order_tab[i] = 0;
      }
      this.next_order = 0;
    }
    public void set_order(int index)
    {
      // Removing first keeps each index unique, so an index already present moves to the end:
      // [3,1,4] with set_order(1) becomes [3,4,1].
      remove_order(index);
      this.order_tab[next_order++]=index;
    }
    public int get_order_index(int i)
    {
      // Returns -1 for a position at or past the current count.
      if(this.next_order <= i) return (-1);
      return(this.order_tab[i]);
    }
    //*---
    public void remove_order(int index)
    {
      if (this.next_order == 0) return;
      // The copy lets the loop below compact order_tab in place while it reads the old entries.
      int[] tmp_order=new int[max_tab];
      for (int i = 0; i < max_tab; i++)
      {
        tmp_order[i] = this.order_tab[i];
      }
      int j = 0;
      int remove_count = 0;
      for (int i = 0; i < this.next_order; i++)
      {
        if (tmp_order[i] == index)
        {
          remove_count++;
        }
        else
        {
          this.order_tab[j++] = tmp_order[i];
        }
      }
      // Removing 1 from [3,1,4] gives [3,4,4] with next_order 2; the last slot keeps a stale value
      // outside the used range.
      if (remove_count > 0) next_order--;
    }
    /// <summary>
    /// Moves inx to the front. With max_tab 4, [3,4,1,0] and next_order 3, shift_up_order(4) first
    /// removes 4, giving [3,1,1,0] and 2. Shifting every slot right by one gives [3,3,1,1], and
    /// putting 4 at the front gives [4,3,1,1] with 3.
    /// </summary>
    public void shift_up_order(int inx)
    {
      this.remove_order(inx);
      int max = this.max_tab - 1;
      for (int i = 0; i < max; i++)
      {
        this.order_tab[max - i] = this.order_tab[max - i - 1];
      }
      this.order_tab[0]=inx;
      this.next_order++;
    }
  }
}
