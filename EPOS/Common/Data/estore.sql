-- Local database estore.s3db: every table the program reads or writes, with the columns the
-- start-up compatibility step (Program.CreateTableField) would add already in place.
-- Ids are text, dates are text 'yyyy-MM-dd HH:mm:ss', money is DECIMAL(24,4), flags are INT.

CREATE TABLE IF NOT EXISTS pos_authc (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), storeId VARCHAR(64), storeName VARCHAR(128), storeNo VARCHAR(32), posId VARCHAR(64), posNo VARCHAR(32), diskSerialNumber VARCHAR(128), cpuSerialNumber VARCHAR(128), compterName VARCHAR(128), macAddress VARCHAR(64), authcKey VARCHAR(1024) DEFAULT '');
CREATE TABLE IF NOT EXISTS pos_apis (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), apiType VARCHAR(32), appKey VARCHAR(128), appSecret VARCHAR(256), locale VARCHAR(16), format VARCHAR(16), client VARCHAR(32), version VARCHAR(16), routing INT DEFAULT 0, memo VARCHAR(256));
CREATE TABLE IF NOT EXISTS pos_urls (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), name VARCHAR(64), url VARCHAR(512));
CREATE TABLE IF NOT EXISTS pos_module (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), name VARCHAR(128));
CREATE TABLE IF NOT EXISTS pos_config (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), [group] VARCHAR(64), [keys] VARCHAR(128), [values] TEXT, UNIQUE ([group], [keys]));
CREATE TABLE IF NOT EXISTS pos_application_version (id VARCHAR(64) PRIMARY KEY, appVersion VARCHAR(32), dbVersion VARCHAR(32), modifyDate VARCHAR(32));
CREATE TABLE IF NOT EXISTS pos_data_version (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), dataType VARCHAR(64) UNIQUE, version VARCHAR(64), createUser VARCHAR(64), createDate VARCHAR(32));
CREATE TABLE IF NOT EXISTS pos_worker (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), no VARCHAR(32), name VARCHAR(64), giftLimit INT DEFAULT 1);

-- products (joined by the label printer)
CREATE TABLE IF NOT EXISTS pos_product (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), categoryId VARCHAR(64), categoryPath TEXT NOT NULL DEFAULT '', type INT, no VARCHAR(64), barCode VARCHAR(64), subNo VARCHAR(64), otherNo VARCHAR(64), name VARCHAR(256), english VARCHAR(256), rem VARCHAR(256), shortName VARCHAR(128), unitId VARCHAR(64), brandId VARCHAR(64), storageType INT, storageAddress VARCHAR(256), purchaseControl INT, purchaserCycle INT, validDays INT DEFAULT 0, productArea VARCHAR(128), status INT DEFAULT 0, spNum INT, quickInventoryFlag INT, posSellFlag INT DEFAULT 1, batchStockFlag INT, weightFlag INT DEFAULT 0, weightWay INT DEFAULT 0, steelyardCode VARCHAR(32), labelPrintFlag INT, promotionFlag INT, returnType INT, returnRate DECIMAL(24,4), pointValue DECIMAL(24,4), introduction TEXT, purchaseTax DECIMAL(24,4), saleTax DECIMAL(24,4), lyRate DECIMAL(24,4), allCode TEXT, deleteFlag INT DEFAULT 0, allowEditSup INT, ext1 VARCHAR(256), ext2 VARCHAR(256), ext3 VARCHAR(256), createUser VARCHAR(64), createDate VARCHAR(32), modifyUser VARCHAR(64), modifyDate VARCHAR(32), colorSizeFlag INT DEFAULT 0, specNoRule INT DEFAULT 0, colorIds VARCHAR(256) DEFAULT '', sizeIds VARCHAR(256) DEFAULT '', extendInfo TEXT DEFAULT '');
CREATE TABLE IF NOT EXISTS pos_product_spec (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), productId VARCHAR(64), specification VARCHAR(256), isDefault INT DEFAULT 0, purchaseSpec DECIMAL(24,4), deleteFlag INT DEFAULT 0, colorId VARCHAR(24) DEFAULT '', sizeId VARCHAR(24) DEFAULT '', specCode VARCHAR(32) DEFAULT '');
CREATE TABLE IF NOT EXISTS pos_store_product (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), storeId VARCHAR(64), productId VARCHAR(64), specId VARCHAR(64), status INT DEFAULT 1, supplierId VARCHAR(64), managerType INT, stockFlag INT, foreDiscount INT, foreGift INT, branchPrice INT, foreBargain INT, pointFlag INT, mallFlag INT, batchPrice DECIMAL(24,4), batchPrice2 DECIMAL(24,4), batchPrice3 DECIMAL(24,4), batchPrice4 DECIMAL(24,4), batchPrice5 DECIMAL(24,4), batchPrice6 DECIMAL(24,4), batchPrice7 DECIMAL(24,4), batchPrice8 DECIMAL(24,4), minPrice DECIMAL(24,4), otherPrice DECIMAL(24,4), postPrice DECIMAL(24,4), purPrice DECIMAL(24,4), salePrice DECIMAL(24,4), vipPrice DECIMAL(24,4), vipPrice2 DECIMAL(24,4), vipPrice3 DECIMAL(24,4), vipPrice4 DECIMAL(24,4), vipPrice5 DECIMAL(24,4));
CREATE TABLE IF NOT EXISTS pos_product_category (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), parentId VARCHAR(64), name VARCHAR(128), code VARCHAR(64), path TEXT, deleteFlag INT DEFAULT 0, products INT DEFAULT 0, orderNo INT DEFAULT 0, visiable BOOLEAN DEFAULT 1);
CREATE TABLE IF NOT EXISTS pos_product_unit (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), name VARCHAR(64), deleteFlag INT DEFAULT 0);
CREATE TABLE IF NOT EXISTS pos_product_brand (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), name VARCHAR(128), deleteFlag INT DEFAULT 0);
CREATE TABLE IF NOT EXISTS pos_supplier (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), no VARCHAR(64), name VARCHAR(128), deleteFlag INT DEFAULT 0);
CREATE TABLE IF NOT EXISTS pos_product_hotselling (id VARCHAR(64) PRIMARY KEY, productId VARCHAR(64));

-- promotions
CREATE TABLE IF NOT EXISTS pos_promotion_ticket (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), sn VARCHAR(64), type VARCHAR(32), startDate VARCHAR(32), endDate VARCHAR(32), startTime VARCHAR(16), endTime VARCHAR(16), onlyMemberFlag INT DEFAULT 0, dayType VARCHAR(8), validMonth VARCHAR(128), validWeek VARCHAR(32), scheduleSn VARCHAR(64), multipleFlag INT DEFAULT 0, scheduleName VARCHAR(256) DEFAULT '', confirmStatus INT DEFAULT 0);
CREATE TABLE IF NOT EXISTS pos_promotion_product (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), ticketId VARCHAR(64), productId VARCHAR(64), specId VARCHAR(64), discount DECIMAL(24,4), specialPrice DECIMAL(24,4), dayNumLimit DECIMAL(24,4) DEFAULT 0.00, allNumLimit DECIMAL(24,4) DEFAULT 0.00);
CREATE TABLE IF NOT EXISTS pos_kit_plan (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), name VARCHAR(128));

-- settings downloaded from the cloud
CREATE TABLE IF NOT EXISTS pos_pay_mode (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), no VARCHAR(32), name VARCHAR(64), moneyBoxFlag INT DEFAULT 0);
CREATE TABLE IF NOT EXISTS pos_member_point_rule (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), memberProGoodsFlag INT DEFAULT 0);
CREATE TABLE IF NOT EXISTS pos_member_card_type (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), name VARCHAR(64), validType INT DEFAULT 1, ValidDays INT DEFAULT 0, limitPayAmount DECIMAL(24,4) DEFAULT 0.00, enabledLimitPayAmount INT DEFAULT 0, limitPayAmountType INT DEFAULT 1);
CREATE TABLE IF NOT EXISTS pos_payment_parameter (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), isOem INT DEFAULT 0, deviceSns VARCHAR(128) DEFAULT '', terminalType INT DEFAULT 0);
CREATE TABLE IF NOT EXISTS pos_advert_media (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_advert_picture (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_barcode_scale_item (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), name VARCHAR(64), groupName VARCHAR(24) DEFAULT '', enableScale INT DEFAULT 0, enableFillScaleCode INT DEFAULT 1, enableDownloadPromotionPrice INT DEFAULT 1, enabledAutoTransfer INT DEFAULT 0, autoTransferTime INT DEFAULT 30, autoTransferMd5 VARCHAR(50) DEFAULT '');
CREATE TABLE IF NOT EXISTS pos_barcode_scale_item_product (id VARCHAR(64) PRIMARY KEY, itemId VARCHAR(64), productId VARCHAR(64));

-- business data (orders, shifts, logs, cards)
CREATE TABLE IF NOT EXISTS pos_order (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), uploadStatus INT DEFAULT 0, finishDate VARCHAR(32), smallChangeAmount DECIMAL(24,4) DEFAULT 0.00);
CREATE TABLE IF NOT EXISTS pos_order_item (id VARCHAR(64) PRIMARY KEY, orderId VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_order_item_make (id VARCHAR(64) PRIMARY KEY, orderId VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_order_item_promotion (id VARCHAR(64) PRIMARY KEY, orderId VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_order_pay (id VARCHAR(64) PRIMARY KEY, orderId VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_order_promotion (id VARCHAR(64) PRIMARY KEY, orderId VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_order_temp (id VARCHAR(64) PRIMARY KEY);
CREATE TABLE IF NOT EXISTS pos_online_pay_log (id VARCHAR(64) PRIMARY KEY, description VARCHAR(64) DEFAULT '', createDate VARCHAR(32));
CREATE TABLE IF NOT EXISTS pos_log (id VARCHAR(64) PRIMARY KEY, uploadStatus INT DEFAULT 0, createDate VARCHAR(32));
CREATE TABLE IF NOT EXISTS pos_shift_log (id VARCHAR(64) PRIMARY KEY, status INT DEFAULT 0, shiftTime VARCHAR(32));
CREATE TABLE IF NOT EXISTS pos_shiftover_ticket (id VARCHAR(64) PRIMARY KEY, uploadStatus INT DEFAULT 0, datetimeShift VARCHAR(32));
CREATE TABLE IF NOT EXISTS pos_shiftover_ticket_cash (id VARCHAR(64) PRIMARY KEY, shiftId VARCHAR(64), smallChangeAmount DECIMAL(24,4) DEFAULT 0.00);
CREATE TABLE IF NOT EXISTS pos_shiftover_ticket_pay (id VARCHAR(64) PRIMARY KEY, shiftId VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_card_recharge_order (id VARCHAR(64) PRIMARY KEY, finishDate VARCHAR(32));
CREATE TABLE IF NOT EXISTS pos_card_recharge_order_pay (id VARCHAR(64) PRIMARY KEY, orderId VARCHAR(64), finishDate VARCHAR(32));
CREATE TABLE IF NOT EXISTS pos_member_times_recharge_order (id VARCHAR(64) PRIMARY KEY, finishDate VARCHAR(32));
CREATE TABLE IF NOT EXISTS pos_member_times_recharge_order_pay (id VARCHAR(64) PRIMARY KEY, orderId VARCHAR(64), finishDate VARCHAR(32));
CREATE TABLE IF NOT EXISTS pos_deposit_order (id VARCHAR(64) PRIMARY KEY, uploadStatus INT DEFAULT 0, createDate VARCHAR(32));

-- written by the data download (DownloadApi); the label printer reads the store and promotion tables
CREATE TABLE IF NOT EXISTS pos_store_info (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), no VARCHAR(32), name VARCHAR(128));
CREATE TABLE IF NOT EXISTS pos_promotion_category (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), ticketId VARCHAR(64), categoryId VARCHAR(64), discount DECIMAL(24,4));
CREATE TABLE IF NOT EXISTS pos_promotion_brand (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), ticketId VARCHAR(64), brandId VARCHAR(64), categoryId VARCHAR(64), discount DECIMAL(24,4));
CREATE TABLE IF NOT EXISTS pos_promotion_mix_rule (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), ticketId VARCHAR(64), discount DECIMAL(24,4));
CREATE TABLE IF NOT EXISTS pos_promotion_product_black (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), ticketId VARCHAR(64), specId VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_promotion_gift_product (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), ticketId VARCHAR(64), specId VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_product_code (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), productId VARCHAR(64), specId VARCHAR(64), code VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_product_contact (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), productId VARCHAR(64), specId VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_worker_role (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), workerId VARCHAR(64), roleId VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_worker_pos_module (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), roleId VARCHAR(64), moduleId VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_warehouse (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), storeId VARCHAR(64), no VARCHAR(32), name VARCHAR(128));
CREATE TABLE IF NOT EXISTS pos_member_setting (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_member_level (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), no VARCHAR(32), name VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_member_level_category_discount (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), levelId VARCHAR(64), categoryId VARCHAR(64), discount DECIMAL(24,4));
CREATE TABLE IF NOT EXISTS pos_member_type (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), name VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_member_tag (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), groupId VARCHAR(64), name VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_member_tag_group (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), name VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_member_point_rule_category (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), ruleId VARCHAR(64), categoryId VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_member_point_rule_brand (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), ruleId VARCHAR(64), brandId VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_times_count_project (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), name VARCHAR(128));
CREATE TABLE IF NOT EXISTS pos_times_count_project_detail (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), projectId VARCHAR(64), productId VARCHAR(64), specId VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_sales_setting (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_eleme_product_mapping (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), productId VARCHAR(64), specId VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_plateform (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), name VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_base_parameter (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), name VARCHAR(64));
CREATE TABLE IF NOT EXISTS pos_kit_plan_product (id VARCHAR(64) PRIMARY KEY, tenantId VARCHAR(64), planId VARCHAR(64), productId VARCHAR(64));
