CREATE TABLE [Settings](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[SET_Key] [nvarchar](255) COLLATE NOCASE NULL,
	[SET_Value] [nvarchar](4000) COLLATE NOCASE NULL
);
CREATE TABLE [Language](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[LNG_Key] [nvarchar](255) COLLATE NOCASE NULL,
	[LNG_Code] [nvarchar](10) COLLATE NOCASE NULL,
	[LNG_String1] [nvarchar](4000) COLLATE NOCASE NULL,
	[LNG_String2] [nvarchar](4000) COLLATE NOCASE NULL,
	[LNG_String3] [nvarchar](4000) COLLATE NOCASE NULL
);
CREATE TABLE [User](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[usr_login] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[usr_password] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[usr_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[usr_enabled] [int] NULL DEFAULT 1,
	[usr_ip] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[usr_isin] [int] NULL DEFAULT 0,
	[usr_ping] [datetime] NULL
);
CREATE TABLE [UserSecurity](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[uss_usr_auto_id] [bigint] NULL DEFAULT -1,
	[uss_key] [nvarchar](255) COLLATE NOCASE NULL DEFAULT ''
);
CREATE TABLE [SecurityList](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[sec_key] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[sec_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[sec_parent_auto_id] [bigint] NULL DEFAULT -1
);
CREATE TABLE [ImageCollection](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[img_key] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[img_group] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[img_photo] [image] NULL,
	[img_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT ''
);
CREATE TABLE [Template](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[tmp_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[tmp_content] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[tmp_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[tmp_index] [int] NULL DEFAULT 0,
	[tmp_type] [int] NULL DEFAULT 0,
	[tmp_enabled] [int] NULL DEFAULT 1
);
CREATE TABLE [Listings](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[lst_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[lst_othername] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[lst_index] [int] NULL DEFAULT 0,
	[lst_type] [int] NULL DEFAULT 0,
	[lst_amount] [decimal](18, 4) NULL DEFAULT 0,
	[lst_enabled] [int] NULL DEFAULT 1
);
CREATE TABLE [ListingsBank](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[lst_auto_id] [bigint] NULL DEFAULT -1,
	[lst_bank_account] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[lst_coa_auto_id] [bigint] NULL DEFAULT -1,
	[lst_bank_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[lst_bank_balance] [decimal](18, 4) NULL DEFAULT 0
);
CREATE TABLE [AccountGroup](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[grp_code] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[grp_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[grp_accname] [nvarchar](255) COLLATE NOCASE NULL DEFAULT ''
);
CREATE TABLE [Account](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[acc_code] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[acc_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[acc_othername] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[acc_grp_auto_id] [bigint] NULL DEFAULT -1,
	[acc_coa_auto_id] [bigint] NULL DEFAULT -1,
	[acc_format] [nvarchar](255) COLLATE NOCASE NULL DEFAULT ''
);
CREATE TABLE [ChartOfAccount](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[coa_code] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[coa_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[coa_othername] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[coa_kind] [int] NULL DEFAULT 1,
	[coa_balance] [decimal](18, 4) NULL DEFAULT 0
);
CREATE TABLE [GLMaster](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[gl_code] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[gl_date] [datetime] NULL,
	[gl_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[gl_kind] [int] NULL DEFAULT 0,
	[gl_posted] [int] NULL DEFAULT 0,
	[gl_enabled] [int] NULL DEFAULT 1,
	[gl_flat_auto_id] [bigint] NULL DEFAULT -1
);
CREATE TABLE [GLDetails](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[gd_gl_auto_id] [bigint] NULL DEFAULT -1,
	[gd_index] [int] NULL DEFAULT 0,
	[gd_coa_auto_id] [bigint] NULL DEFAULT -1,
	[gd_dr] [decimal](18, 4) NULL DEFAULT 0,
	[gd_cr] [decimal](18, 4) NULL DEFAULT 0,
	[gd_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[gd_ref] [nvarchar](255) COLLATE NOCASE NULL DEFAULT ''
);
CREATE TABLE [Building](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[blg_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[blg_othername] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[blg_address] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[blg_lst_auto_id] [bigint] NULL DEFAULT -1,
	[blg_fee] [decimal](18, 4) NULL DEFAULT 0,
	[blg_prefix] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[blg_nextnumber] [bigint] NULL DEFAULT 0,
	[blg_enabled] [int] NULL DEFAULT 1
);
CREATE TABLE [Owner](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[own_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[own_contact] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[own_tel] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[own_fax] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[own_email] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[own_address] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[own_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[own_account] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[own_type] [int] NULL DEFAULT 1,
	[own_enabled] [int] NULL DEFAULT 1
);
CREATE TABLE [ContractType](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[cot_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[cot_forecolor] [int] NULL,
	[cot_backcolor] [int] NULL,
	[cot_enabled] [int] NULL DEFAULT 1
);
CREATE TABLE [Expiry](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[exy_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[exy_type] [int] NULL DEFAULT 0,
	[exy_days] [int] NULL DEFAULT 0,
	[exy_forecolor] [int] NULL DEFAULT 0,
	[exy_backcolor] [int] NULL DEFAULT 0
);
CREATE TABLE [FloorPlan](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[flr_caption] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[flr_key] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[flr_description] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[flr_index] [int] NULL DEFAULT 0,
	[flr_address] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[flr_floor] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[flr_block] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[flr_blg_auto_id] [bigint] NULL DEFAULT -1,
	[flr_own_auto_id] [bigint] NULL DEFAULT -1,
	[flr_enabled] [int] NULL DEFAULT 1
);
CREATE TABLE [FloorPlanSection](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[fls_flr_auto_id] [bigint] NULL DEFAULT -1,
	[fls_index] [int] NULL DEFAULT 0,
	[fls_key] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[fls_basecolumn] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[fls_subcolumn] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[fls_isvertical] [int] NULL DEFAULT 0,
	[fls_location] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[fls_size] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[fls_graphic] [image] NULL,
	[fls_description] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[fls_allowbaseselected] [int] NULL DEFAULT 0,
	[fls_forecolor] [int] NULL DEFAULT 0,
	[fls_backcolor] [int] NULL DEFAULT 0,
	[fls_enabled] [int] NULL DEFAULT 1,
	[fls_font] [nvarchar](255) COLLATE NOCASE NULL DEFAULT ''
);
CREATE TABLE [FloorPlanSectionPrice](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[flp_fls_auto_id] [bigint] NULL DEFAULT -1,
	[flp_paid_type] [int] NULL DEFAULT 0,
	[flp_price] [decimal](18, 4) NULL DEFAULT 0,
	[flp_deposit] [decimal](18, 4) NULL DEFAULT 0
);
CREATE TABLE [Flat](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[flat_code] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[flat_contract] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[flat_ref] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[flat_type] [int] NULL DEFAULT 1,
	[flat_blg_auto_id] [bigint] NULL DEFAULT -1,
	[flat_flr_auto_id] [bigint] NULL DEFAULT -1,
	[flat_own_auto_id] [bigint] NULL DEFAULT -1,
	[flat_cus_auto_id] [bigint] NULL DEFAULT -1,
	[flat_lst_auto_id] [bigint] NULL DEFAULT -1,
	[flat_cot_auto_id] [bigint] NULL DEFAULT -1,
	[flat_source_auto_id] [bigint] NULL DEFAULT -1,
	[flat_base_auto_id] [bigint] NULL DEFAULT -1,
	[flat_usr_auto_id] [bigint] NULL DEFAULT -1,
	[flat_inv_auto_id] [bigint] NULL DEFAULT -1,
	[flat_deposit_auto_id] [bigint] NULL DEFAULT -1,
	[flat_floor] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[flat_block] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[flat_number] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[flat_fulladdress] [nvarchar](1024) COLLATE NOCASE NULL DEFAULT '',
	[flat_company] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[flat_account] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[flat_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[flat_copy] [decimal](18, 4) NULL DEFAULT 0,
	[flat_size1] [decimal](18, 4) NULL DEFAULT 0,
	[flat_size2] [decimal](18, 4) NULL DEFAULT 0,
	[flat_width] [decimal](18, 4) NULL DEFAULT 0,
	[flat_lenght] [decimal](18, 4) NULL DEFAULT 0,
	[flat_rental_size1] [decimal](18, 4) NULL DEFAULT 0,
	[flat_manage_size1] [decimal](18, 4) NULL DEFAULT 0,
	[flat_rental_size2] [decimal](18, 4) NULL DEFAULT 0,
	[flat_manage_size2] [decimal](18, 4) NULL DEFAULT 0,
	[flat_rental_price] [decimal](18, 4) NULL DEFAULT 0,
	[flat_manage_price] [decimal](18, 4) NULL DEFAULT 0,
	[flat_electric_price] [decimal](18, 4) NULL DEFAULT 0,
	[flat_water_price] [decimal](18, 4) NULL DEFAULT 0,
	[flat_balance] [decimal](18, 4) NULL DEFAULT 0,
	[flat_maxlimit] [decimal](18, 4) NULL DEFAULT 0,
	[flat_years] [decimal](18, 4) NULL DEFAULT 0,
	[flat_increase] [decimal](18, 4) NULL DEFAULT 0,
	[flat_autopay] [int] NULL DEFAULT 0,
	[flat_enabled] [int] NULL DEFAULT 1,
	[flat_mortgage_done] [int] NULL DEFAULT 0,
	[flat_paidtype] [int] NULL DEFAULT 0,
	[flat_date] [datetime] NULL,
	[flat_startdate] [datetime] NULL,
	[flat_enddate] [datetime] NULL,
	[flat_register_date] [datetime] NULL,
	[flat_audit_date] [datetime] NULL,
	[flat_lastupdate] [datetime] NULL,
	[flat_timestamp] [datetime] NULL
);
CREATE TABLE [FlatRef](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[ref_flat_auto_id] [bigint] NULL DEFAULT -1,
	[ref_1] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_2] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_3] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_4] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_5] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_6] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_7] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_8] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_9] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_10] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_11] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_12] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_13] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_14] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_15] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_16] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_17] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_18] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_19] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_20] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_21] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_22] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_23] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_24] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_25] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_26] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_27] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_28] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_29] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_30] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_31] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_32] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_33] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_34] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_35] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_36] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_37] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_38] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_39] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_40] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[ref_remark1] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[ref_remark2] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[ref_remark3] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[ref_remark4] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[ref_remark5] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT ''
);
CREATE TABLE [FlatContact](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[flc_flat_auto_id] [bigint] NULL DEFAULT -1,
	[flc_index] [int] NULL DEFAULT 0,
	[flc_contact] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[flc_depart_auto_id] [bigint] NULL DEFAULT -1,
	[flc_tel1] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[flc_tel2] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[flc_email] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[flc_fax] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[flc_address] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[flc_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT ''
);
CREATE TABLE [FlatCarContract](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[fcc_flat_auto_id] [bigint] NULL DEFAULT -1,
	[fcc_cus_auto_id] [bigint] NULL DEFAULT -1,
	[fcc_date] [datetime] NULL,
	[fcc_startdate] [datetime] NULL,
	[fcc_enddate] [datetime] NULL,
	[fcc_driver] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[fcc_subdriver1] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[fcc_subdriver2] [nvarchar](255) COLLATE NOCASE NULL DEFAULT ''
);
CREATE TABLE [FlatRules](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[flr_flat_auto_id] [bigint] NULL DEFAULT -1,
	[flr_acc_auto_id] [bigint] NULL DEFAULT -1,
	[flr_index] [int] NULL DEFAULT 0,
	[flr_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[flr_displayname] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[flr_amount] [decimal](18, 4) NULL DEFAULT 0,
	[flr_day] [int] NULL DEFAULT 1,
	[flr_interval] [int] NULL DEFAULT 1,
	[flr_repeat] [int] NULL DEFAULT 0,
	[flr_enabled] [int] NULL DEFAULT 1
);
CREATE TABLE [FlatMortgage](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[mor_flat_auto_id] [bigint] NULL DEFAULT -1,
	[mor_bank_auto_id] [bigint] NULL DEFAULT -1,
	[mor_load] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[mor_account] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[mor_price] [decimal](18, 4) NULL DEFAULT 0,
	[mor_loan] [decimal](18, 4) NULL DEFAULT 0,
	[mor_period] [decimal](18, 4) NULL DEFAULT 0,
	[mor_enddate] [datetime] NULL,
	[mor_interest] [decimal](18, 4) NULL DEFAULT 0,
	[mor_rate] [decimal](18, 4) NULL DEFAULT 0,
	[mor_land] [decimal](18, 4) NULL DEFAULT 0,
	[mor_fee] [decimal](18, 4) NULL DEFAULT 0,
	[mor_insur_price] [decimal](18, 4) NULL DEFAULT 0,
	[mor_insur_fire] [decimal](18, 4) NULL DEFAULT 0,
	[mor_insur_no] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[mor_insur_policy] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[mor_insur_enddate] [datetime] NULL,
	[mor_fire_price] [decimal](18, 4) NULL DEFAULT 0,
	[mor_fire_no] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[mor_fire_policy] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[mor_fire_enddate] [datetime] NULL,
	[mor_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT ''
);
CREATE TABLE [PaymentLot](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[plot_date] [datetime] NULL,
	[plot_bank_auto_id] [bigint] NULL DEFAULT -1
);
CREATE TABLE [FlatPayment](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[flp_flat_auto_id] [bigint] NULL DEFAULT -1,
	[flp_coa_auto_id] [bigint] NULL DEFAULT -1,
	[flp_bank_auto_id] [bigint] NULL DEFAULT -1,
	[flp_pay_auto_id] [bigint] NULL DEFAULT -1,
	[flp_eve_auto_id] [bigint] NULL DEFAULT -1,
	[flp_date] [datetime] NULL,
	[flp_amount] [decimal](18, 4) NULL DEFAULT 0,
	[flp_interest] [decimal](18, 4) NULL DEFAULT 0,
	[flp_total] [decimal](18, 4) NULL DEFAULT 0,
	[flp_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT ''
);
CREATE TABLE [FlatExpense](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[exp_flat_auto_id] [bigint] NULL DEFAULT -1,
	[exp_acc_auto_id] [bigint] NULL DEFAULT -1,
	[exp_grp_auto_id] [bigint] NULL DEFAULT -1,
	[exp_inv_auto_id] [bigint] NULL DEFAULT -1,
	[exp_flr_auto_id] [bigint] NULL DEFAULT -1,
	[exp_pro_auto_id] [bigint] NULL DEFAULT -1,
	[exp_date] [datetime] NULL,
	[exp_amount] [decimal](18, 4) NULL DEFAULT 0,
	[exp_deduct] [decimal](18, 4) NULL DEFAULT 0,
	[exp_cost] [decimal](18, 4) NULL DEFAULT 0,
	[exp_type] [int] NULL DEFAULT 1,
	[exp_enabled] [int] NULL DEFAULT 1,
	[exp_description] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[exp_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT ''
);
CREATE TABLE [FloorPlanExpense](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[flx_flat_auto_id] [bigint] NULL DEFAULT -1,
	[flx_flr_auto_id] [bigint] NULL DEFAULT -1,
	[flx_datetime] [datetime] NULL,
	[flx_enddatetime] [datetime] NULL,
	[flx_price] [decimal](18, 4) NULL DEFAULT 0,
	[flx_inv_auto_id] [bigint] NULL DEFAULT -1,
	[flx_type] [int] NULL DEFAULT 0,
	[flx_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT ''
);
CREATE TABLE [Event](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[eve_type_auto_id] [bigint] NULL DEFAULT -1,
	[eve_type] [int] NULL DEFAULT 1,
	[eve_parent_auto_id] [bigint] NULL DEFAULT -1,
	[eve_startdate] [datetime] NULL,
	[eve_enddate] [datetime] NULL,
	[eve_year] [int] NULL DEFAULT 0,
	[eve_month] [int] NULL DEFAULT 0,
	[eve_day] [int] NULL DEFAULT 0,
	[eve_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[eve_enabled] [int] NULL DEFAULT 1,
	[eve_forecolor] [int] NULL DEFAULT 0,
	[eve_backcolor] [int] NULL DEFAULT 0,
	[eve_done] [int] NULL DEFAULT 0
);
CREATE TABLE [Invoice](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[inv_code] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[inv_date] [datetime] NULL,
	[inv_barcode] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[inv_flat_auto_id] [bigint] NULL DEFAULT -1,
	[inv_cus_auto_id] [bigint] NULL DEFAULT -1,
	[inv_grp_auto_id] [bigint] NULL DEFAULT -1,
	[inv_paydate] [datetime] NULL,
	[inv_payamount] [decimal](18, 4) NULL DEFAULT 0,
	[inv_method_auto_id] [bigint] NULL DEFAULT -1,
	[inv_bank_auto_id] [bigint] NULL DEFAULT -1,
	[inv_ref] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[inv_bankcode] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[inv_backnumber] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[inv_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[inv_enabled] [int] NULL DEFAULT 1,
	[inv_usr_auto_id] [bigint] NULL DEFAULT -1,
	[inv_timestamp] [datetime] NULL
);
CREATE TABLE [Customer](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[cus_code] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[cus_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[cus_othername] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[cus_main_contact] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[cus_tel] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[cus_tel2] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[cus_fax] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[cus_email] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[cus_address] [nvarchar](1024) COLLATE NOCASE NULL DEFAULT '',
	[cus_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[cus_hkid] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[cus_register] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[cus_others] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[cus_contact_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[cus_contact_tel] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[cus_notice] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[cus_marketing] [int] NULL DEFAULT 0,
	[cus_type] [bigint] NULL DEFAULT -1,
	[cus_datetime] [datetime] NULL
);
CREATE TABLE [Coach](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[coh_code] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[coh_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[coh_tel] [nvarchar](50) COLLATE NOCASE NULL DEFAULT ''
);
CREATE TABLE [CourseType](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[cot_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[cot_index] [int] NULL DEFAULT 0,
	[cot_calculate_type] [int] NULL DEFAULT 1,
	[cot_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[cot_enabled] [int] NULL DEFAULT 1
);
CREATE TABLE [Course](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[cou_code] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[cou_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[cou_cot_auto_id] [bigint] NULL DEFAULT -1,
	[cou_description] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[cou_barcode] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[cou_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[cou_size] [int] NULL DEFAULT 0,
	[cou_price1] [decimal](18, 4) NULL DEFAULT 0,
	[cou_price2] [decimal](18, 4) NULL DEFAULT 0,
	[cou_price3] [decimal](18, 4) NULL DEFAULT 0,
	[cou_price4] [decimal](18, 4) NULL DEFAULT 0,
	[cou_priceclass1] [decimal](18, 4) NULL DEFAULT 0,
	[cou_priceclass2] [decimal](18, 4) NULL DEFAULT 0,
	[cou_priceclass3] [decimal](18, 4) NULL DEFAULT 0,
	[cou_priceclass4] [decimal](18, 4) NULL DEFAULT 0,
	[cou_register_start] [datetime] NULL,
	[cou_register_end] [datetime] NULL,
	[cou_start_date] [datetime] NULL,
	[cou_end_date] [datetime] NULL,
	[cou_start_time] [datetime] NULL,
	[cou_end_time] [datetime] NULL,
	[cou_totalcount] [decimal](18, 4) NULL DEFAULT 0,
	[cou_count_section] [decimal](18, 4) NULL DEFAULT 1,
	[cou_days] [int] NULL DEFAULT 0,
	[cou_weeks] [int] NULL DEFAULT 0,
	[cou_months] [int] NULL DEFAULT 0,
	[cou_years] [int] NULL DEFAULT 0,
	[cou_weekday] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[cou_enabled] [int] NULL DEFAULT 1
);
CREATE TABLE [CourseScheduleCoach](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[csc_cou_auto_id] [bigint] NULL DEFAULT -1,
	[csc_cos_auto_id] [bigint] NULL DEFAULT -1,
	[csc_coh_auto_id] [bigint] NULL DEFAULT -1
);
CREATE TABLE [CourseRegister](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[cor_cou_auto_id] [bigint] NULL DEFAULT -1,
	[cor_cus_auto_id] [bigint] NULL DEFAULT -1,
	[cor_inv_auto_id] [bigint] NULL DEFAULT -1,
	[cor_register_date] [datetime] NULL,
	[cor_expiry_date] [datetime] NULL,
	[cor_qty] [decimal](18, 4) NULL DEFAULT 0,
	[cor_price] [decimal](18, 4) NULL DEFAULT 0,
	[cor_count] [decimal](18, 4) NULL DEFAULT 0,
	[cor_count_section] [decimal](18, 4) NULL DEFAULT 0,
	[cor_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[cor_description] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[cor_status] [int] NULL DEFAULT 0,
	[cor_status_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT ''
);
CREATE TABLE [CourseSchedule](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[cos_cou_auto_id] [bigint] NULL DEFAULT -1,
	[cos_date] [datetime] NULL,
	[cos_start_time] [datetime] NULL,
	[cos_end_time] [datetime] NULL,
	[cos_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[cos_status] [int] NULL DEFAULT 0,
	[cos_status_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[cos_enabled] [int] NULL DEFAULT 1
);
CREATE TABLE [CourseScheduleBooking](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[csb_cou_auto_id] [bigint] NULL DEFAULT -1,
	[csb_cos_auto_id] [bigint] NULL DEFAULT -1,
	[csb_cus_auto_id] [bigint] NULL DEFAULT -1,
	[csb_cor_auto_id] [bigint] NULL DEFAULT -1,
	[csb_book_start] [datetime] NULL,
	[csb_book_end] [datetime] NULL,
	[csb_checkin] [datetime] NULL,
	[csb_checkout] [datetime] NULL,
	[csb_confirm_start] [datetime] NULL,
	[csb_confrim_end] [datetime] NULL,
	[csb_confirm_image] [image] NULL,
	[csb_attended] [int] NULL DEFAULT 0,
	[csb_locker_auto_id] [bigint] NULL DEFAULT -1,
	[csb_locker_no] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[csb_locker_start] [datetime] NULL,
	[csb_locker_end] [datetime] NULL,
	[csb_status] [int] NULL DEFAULT 0,
	[csb_status_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[csb_book_datetime] [datetime] NULL,
	[csb_book_method] [int] NULL DEFAULT 1,
	[csb_inv_auto_id] [bigint] NULL DEFAULT 0,
	[csb_price] [decimal](18, 4) NULL DEFAULT 0,
	[csb_timestamp] [datetime] NULL,
	[csb_count_section] [decimal](18, 4) NULL DEFAULT 0
);
CREATE TABLE [Locker](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[locker_no] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[locker_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[locker_enabled] [int] NULL DEFAULT 1
);
CREATE TABLE [CustomerLocker](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[clock_locker_auto_id] [bigint] NULL DEFAULT -1,
	[clock_cus_auto_id] [bigint] NULL DEFAULT -1,
	[clock_inv_auto_id] [bigint] NULL DEFAULT -1,
	[clock_no] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[clock_description] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[clock_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[clock_startdate] [datetime] NULL,
	[clock_enddate] [datetime] NULL,
	[clock_outdate] [datetime] NULL,
	[clock_indate] [datetime] NULL,
	[clock_price] [decimal](18, 4) NULL DEFAULT 0,
	[clock_enabled] [int] NULL DEFAULT 1
);
CREATE TABLE [CustomerLog](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[clog_cus_auto_id] [bigint] NULL DEFAULT -1,
	[clog_csb_auto_id] [bigint] NULL DEFAULT -1,
	[clog_in_datetime] [datetime] NULL,
	[clog_out_datetime] [datetime] NULL,
	[clog_locker_auto_id] [bigint] NULL DEFAULT -1,
	[clog_locker_no] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[clog_locker_outtime] [datetime] NULL,
	[clog_locker_intime] [datetime] NULL,
	[clog_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT ''
);
CREATE TABLE [Membership](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[mem_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[mem_description] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[mem_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[mem_price] [decimal](18, 4) NULL DEFAULT 0,
	[mem_price_level] [int] NULL DEFAULT 1,
	[mem_days] [int] NULL DEFAULT 0,
	[mem_weeks] [int] NULL DEFAULT 0,
	[mem_months] [int] NULL DEFAULT 0,
	[mem_years] [int] NULL DEFAULT 0
);
CREATE TABLE [CustomerMembership](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[cme_cus_auto_id] [bigint] NULL DEFAULT -1,
	[cme_mem_auto_id] [bigint] NULL DEFAULT -1,
	[cme_inv_auto_id] [bigint] NULL DEFAULT -1,
	[cme_description] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[cme_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[cme_price] [decimal](18, 4) NULL DEFAULT 0,
	[cme_price_level] [int] NULL DEFAULT 1,
	[cme_dis_percent] [decimal](18, 4) NULL DEFAULT 0,
	[cme_dis_amount] [decimal](18, 4) NULL DEFAULT 0,
	[cme_startdate] [datetime] NULL,
	[cme_enddate] [datetime] NULL,
	[cme_enabled] [int] NULL DEFAULT 1
);
CREATE TABLE [Product](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[pro_code] [nvarchar](50) COLLATE NOCASE NULL DEFAULT '',
	[pro_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[pro_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[pro_price] [decimal](18, 4) NULL DEFAULT 0,
	[pro_percent_type] [int] NULL DEFAULT 0,
	[pro_percent] [decimal](18, 4) NULL DEFAULT 0,
	[pro_percent_times] [decimal](18, 4) NULL DEFAULT 0,
	[pro_percent_min] [decimal](18, 4) NULL DEFAULT 0,
	[pro_percent_max] [decimal](18, 4) NULL DEFAULT 0,
	[pro_enabled] [int] NULL DEFAULT 1
);
CREATE TABLE [CustomerProduct](
	[_auto_id] integer PRIMARY KEY AUTOINCREMENT,
	[cpro_cus_auto_id] [bigint] NULL DEFAULT -1,
	[cpro_pro_auto_id] [bigint] NULL DEFAULT -1,
	[cpro_inv_auto_id] [bigint] NULL DEFAULT -1,
	[cpro_name] [nvarchar](255) COLLATE NOCASE NULL DEFAULT '',
	[cpro_description] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[cpro_remark] [nvarchar](4000) COLLATE NOCASE NULL DEFAULT '',
	[cpro_qty] [decimal](18, 4) NULL DEFAULT 0,
	[cpro_price] [decimal](18, 4) NULL DEFAULT 0,
	[cpro_date] [datetime] NULL,
	[cpro_enabled] [int] NULL DEFAULT 1
);

INSERT INTO [User] ([usr_login], [usr_password], [usr_name], [usr_enabled], [usr_ip], [usr_isin], [usr_ping])
VALUES ('admin', '', 'Administrator', 1, '', 0, NULL);
INSERT INTO [AccountGroup] ([grp_code], [grp_name], [grp_accname]) VALUES ('A', '一般', '一般');
INSERT INTO [AccountGroup] ([grp_code], [grp_name], [grp_accname]) VALUES ('B', '保證金', '保證金');
INSERT INTO [AccountGroup] ([grp_code], [grp_name], [grp_accname]) VALUES ('C', '其他', '其他');
INSERT INTO [Listings] ([lst_name], [lst_othername], [lst_index], [lst_type], [lst_amount], [lst_enabled]) VALUES ('一般會員', 'Member', 0, 6, 0, 1);
INSERT INTO [Listings] ([lst_name], [lst_othername], [lst_index], [lst_type], [lst_amount], [lst_enabled]) VALUES ('現金', 'Cash', 0, 4, 0, 1);
INSERT INTO [CourseType] ([cot_name], [cot_index], [cot_calculate_type], [cot_remark], [cot_enabled]) VALUES ('一般', 0, 1, '', 1);
INSERT INTO [Expiry] ([exy_name], [exy_type], [exy_days], [exy_forecolor], [exy_backcolor]) VALUES ('未租', 0, 0, -16777216, -1);
INSERT INTO [Expiry] ([exy_name], [exy_type], [exy_days], [exy_forecolor], [exy_backcolor]) VALUES ('已租', 1, 0, -1, -16744448);
